/*
 * A struct that pairs a WPF IManipulator with a Point, so assignment copies both fields.
 */
using System.Windows;
using System.Windows.Input;


namespace alroTia.Interaction.WPF
{
    public struct Manipulator
    {
        public IManipulator IMani;
        public Point Position;
    }
}
