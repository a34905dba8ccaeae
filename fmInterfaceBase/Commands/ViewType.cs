/*
 * Named camera views: six axis-aligned and four diagonal directions, plus an X or Y axis choice
 * for top/bottom views.
 */
namespace fmInterfaceBase.Commands;

public enum TopBotViewPrefRotAxis
{
    X, Y
};

public enum ViewType
{
    Top, Bottom, Front, Back, Left, Right,
    FrontRight, BackRight, FrontLeft, BackLeft
};
