using System;

namespace fmHyperDent
{
    /// <summary>
    /// Marks a stretch of code that fills controls, so that their change handlers can tell a
    /// fill from a user edit: IsInBuildMode is true from Start until the object is disposed.
    /// </summary>
    public sealed class BuildModeUtil : IDisposable
    {
        public bool IsInBuildMode { get; private set; }

        public static BuildModeUtil Start()
        {
            return new BuildModeUtil { IsInBuildMode = true };
        }

        public void Dispose()
        {
            IsInBuildMode = false;
        }
    }
}
