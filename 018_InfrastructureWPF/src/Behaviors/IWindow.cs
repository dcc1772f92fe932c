/*
 * Describes a window-like object with content, owner and style that can be shown and closed, and
 * that raises Closed.
 */
using System;
using System.Windows;

namespace Infrastructure.WPF.Behaviors
{
    public interface IWindow
    {
        event EventHandler Closed;
        object Content { get; set; }

        object Owner { get; set; }
        Style Style { get; set; }

        void Show();
        void Close();
    }
}
