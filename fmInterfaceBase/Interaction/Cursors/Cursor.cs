/*
 * Holds where a cursor image comes from, either an open stream or a file path, for derived cursor
 * classes to load. The enum constructor turns a cursor value into a file path via GetFilePath.
 * Dispose releases only the stream, and ToString reports only the path.
 */
using System;
using System.IO;
using landaRex;

namespace fmInterfaceBase.Interaction.Cursors
{
  /// <summary>
  /// Klasse zur Verwaltung von Cursorn
  /// </summary>
  public abstract class Cursor : IDisposable
  {
    //
    // Member variables
    //
    protected Stream mCursorStream;
    /// <summary>
    /// Each constructor sets exactly one source: the stream constructor leaves this null, and the
    /// other two leave the stream null.
    /// </summary>
    protected string mCursorFile;

    //
    // Constructor
    //
    /// <summary>
    /// Initialisiert das Cursor-Objekt aus einem Cursor-Stream <paramref name="cursorStream"/>
    /// </summary>
    /// <param name="cursorStream">zugrundeliegender Cursor-Stream</param>
    public Cursor(Stream cursorStream)
    {
      mCursorStream = cursorStream;
      // Because the path stays null, ToString on a stream-based cursor returns an empty string.
      mCursorFile = null;
    }

    /// <summary>
    /// Initialisiert das Cursor-Objekt aus einer Cursor-Datei <paramref name="cursorFile"/>
    /// </summary>
    /// <param name="cursorFile">zugrundeliegende Cursor-Datei</param>
    public Cursor(string cursorFile)
    {
      mCursorStream = null;
      mCursorFile = cursorFile;
    }

    /// <summary>
    /// Initialisiert das Cursor-Objekt aus einem Cursor-Enum <paramref name="cur"/>
    /// </summary>
    /// <param name="cur">Cursor-Enum</param>
    public Cursor(fmInterfaceBase.Interaction.Base.Cursors cur)
    {
      mCursorStream = null;
      // For None or an unmapped value the path is an empty string, not null, so ToString also
      // returns empty.
      mCursorFile = GetFilePath(cur);
    }

    //
    // IDisposable-Members
    //
    /// <summary>
    /// Gibt ungenutzten Speicher frei
    /// </summary>
    public virtual void Dispose()
    {
      // Setting the field to null after disposing makes a second Dispose call do nothing. The file
      // path is kept.
      if (mCursorStream != null)
      {
        mCursorStream.Dispose();
        mCursorStream = null;
      }
    }

    public override string ToString()
    {
      // A null path becomes String.Empty, so callers never get null back.
      if (!String.IsNullOrEmpty(mCursorFile))
        return mCursorFile;
      else
        return String.Empty;
    }

    private string GetFilePath(fmInterfaceBase.Interaction.Base.Cursors cur)
    {
      switch (cur)
      {
        case fmInterfaceBase.Interaction.Base.Cursors.None:
          return String.Empty;

        case fmInterfaceBase.Interaction.Base.Cursors.Move:
          // Every mapped value uses the same relative config\Cursors folder, and only the file
          // name differs.
          return PathUtil.GetAbsolutePath(@"..\..\config\Cursors\", "MoveCursor.cur");
        case fmInterfaceBase.Interaction.Base.Cursors.MoveXY:
          return PathUtil.GetAbsolutePath(@"..\..\config\Cursors\", "ObjMoveXYCursor.cur");
        case fmInterfaceBase.Interaction.Base.Cursors.MoveZ:
          return PathUtil.GetAbsolutePath(@"..\..\config\Cursors\", "ObjMoveZCursor.cur");
        case fmInterfaceBase.Interaction.Base.Cursors.Rotate:
          return PathUtil.GetAbsolutePath(@"..\..\config\Cursors\", "RotCursor.cur");
        case fmInterfaceBase.Interaction.Base.Cursors.RotateZ:
          return PathUtil.GetAbsolutePath(@"..\..\config\Cursors\", "ObjRotZCursor.cur");
        case fmInterfaceBase.Interaction.Base.Cursors.RotateFree:
          return PathUtil.GetAbsolutePath(@"..\..\config\Cursors\", "ObjRotFreeCursor.cur");
        case fmInterfaceBase.Interaction.Base.Cursors.Zoom:
          return PathUtil.GetAbsolutePath(@"..\..\config\Cursors\", "ZoomCursor.cur");
        case fmInterfaceBase.Interaction.Base.Cursors.PointOut:
          return PathUtil.GetAbsolutePath(@"..\..\config\Cursors\", "PointOutCursor.cur");
        // Enum values without their own case give an empty path, the same as None.
        default:
          return String.Empty;
      }
    }
  }
}
