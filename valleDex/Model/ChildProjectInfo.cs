/*
 * Immutable pairing of a child project file path with the action applied to that file after its
 * batch is done.
 */
using zalviNor.Production;

namespace valleDex.Model
{
  public sealed class ChildProjectInfo
  {
    public ChildProjectInfo(string path, FileAction actionAfterDone)
    {
      Path = path;
      ActionAfterDone = actionAfterDone;
    }

    public string Path { get; }

    public FileAction ActionAfterDone { get; }
  }
}
