/*
 * Defines five alignment values and a struct of four integer edges: Left, Top, Right and Bottom.
 */
using System.Windows;

namespace Infrastructure.WPF.SmartPopupControl
{
    public enum Alignment
    {
        Top,
        Left,
        Right,
        Bottom,
        Center,
    }

    public struct RectWin32
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }
}
