/*
 * Supplies a plain WPF Window, centred on its owner, as the IWindow that the dialog activation
 * behaviour shows. WindowWrapper forwards content, owner, style, the Closed event, Show and Close
 * to that window.
 */
using System;
using System.Windows;

namespace Infrastructure.WPF.Behaviors
{
    /// <summary>
    /// Extends prism default dialog behaviour by using a wrapped system Window
    /// </summary>
    public class WindowDialogActivationBehavior : DialogActivationBehavior
    {
        protected override IWindow CreateWindow() => new WindowWrapper();
    }

    public class WindowWrapper: IWindow
    {
        private readonly Window window;
        
        public WindowWrapper()
        {
            this.window = new Window();
            // CenterOwner takes effect only if Owner is set before Show; with no owner, WPF places
            // the window manually.
            this.window.WindowStartupLocation = WindowStartupLocation.CenterOwner;            
        }

        public event EventHandler Closed
        {
            add => this.window.Closed += value;
            remove => this.window.Closed -= value;
        }

        public object Content
        {
            get => this.window.Content;
            set => this.window.Content = value;
        }
        public object Owner
        {
            get => this.window.Owner;
            // An owner that is not a Window becomes null through the as cast, leaving the dialog
            // unowned and not centred.
            set => this.window.Owner = value as Window;
        }
        public Style Style
        {
            get => this.window.Style;
            set => this.window.Style = value;
        }
        public void Show() => this.window.Show();
        public void Close() => this.window.Close();        
    }
}
