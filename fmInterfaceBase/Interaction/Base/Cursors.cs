/*
 * Cursor shapes for interaction modes; most members after Hand are aliases that reuse an earlier
 * value rather than adding new shapes.
 */
namespace fmInterfaceBase.Interaction.Base
{
    public enum Cursors
    {
        None,
        Move, MoveXY, MoveZ,
        Rotate, RotateZ, RotateFree,
        Zoom,
        PointOut,
        Default, SelCur, PointerArrow, CrossHair, Cross,
        Hand,
        /// <summary>
        /// Aliases share their target's value, so Arrow equals PointerArrow, a switch cannot list
        /// both as separate cases, and ToString may return either name.
        /// </summary>
        DEFAULT = Default, Standard = Default, Arrow = PointerArrow,
        Select = SelCur, Pick = SelCur, SCREW = PointOut, OpenHand = Hand,
        SizeAll = Move, Translate = Move, TranslateX = MoveXY, TranslateY = MoveXY, TranslateZ = MoveZ,
        SizeWE = MoveXY, SizeNS = MoveZ,
        RotateX = Rotate, RotateY = Rotate,
    }
}
