namespace fmInterfaceBase.Interaction.Base
{
    /// <summary>
    /// None is the default, zero, so an unset field shows no special cursor.
    /// </summary>
    public enum Cursors
    {
        None,
        Move, MoveXY, MoveZ,
        Rotate, RotateZ, RotateFree,
        Zoom,
        PointOut,
        Default, SelCur, PointerArrow, CrossHair, Cross,
    }
}
