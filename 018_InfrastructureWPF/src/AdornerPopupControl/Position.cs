/*
 * Lists five placement values: top, left, right, bottom and center.
 */
using System.Windows;

namespace Infrastructure.WPF.AdornerPopupControl
{
    public enum Position
    {
        Top,
        Left,
        Right,
        Bottom,
        Center,
    }
}
