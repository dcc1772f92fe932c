/*
 * A popup that ignores clicks outside itself and instead ties its open state to keyboard focus and
 * to its place in the host window. Opening subscribes to the window's size, layout and location
 * events, and closing unsubscribes them. Each event either nudges the horizontal offset so the
 * popup is placed again, or closes the popup when its parent has no on-screen size, its position
 * falls outside the window, or measuring throws.
 */
using System;
using System.Windows.Controls.Primitives;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Threading;
using Infrastructure.WPF.Helpers;

namespace Pharmacy.Presentation.UIExtensions
{
    public class PopupExtension : Popup
    {
        /// <summary>
        /// Captured when the popup opens so that the same window's events are removed on close;
        /// when no window is found, nothing is subscribed.
        /// </summary>
        protected Window CurrentWindow;
        public PopupExtension()
        {
            StaysOpen = true;
            // Makes the popup its own focus scope, so focus inside it is tracked apart from the
            // window's.
            FocusManager.SetIsFocusScope(this, true);
            Opened += OnPopupOpened;
            Closed += OnPopupClosed;
        }

        private void OnPopupOpened(object sender, EventArgs e)
        {
            CurrentWindow = Window.GetWindow(this);
            if (CurrentWindow != null)
            {
                CurrentWindow.SizeChanged += OnWindowSizeChanged;
                CurrentWindow.LayoutUpdated += OnWindowLayoutUpdated;
                CurrentWindow.LocationChanged += OnWindowLocationChanged;
            }
        }

        private void OnPopupClosed(object sender, EventArgs e)
        {
            if (CurrentWindow != null)
            {
                CurrentWindow.SizeChanged -= OnWindowSizeChanged;
                CurrentWindow.LayoutUpdated -= OnWindowLayoutUpdated;
                CurrentWindow.LocationChanged -= OnWindowLocationChanged;
            }
        }

        protected void OnWindowLocationChanged(object sender, EventArgs e)
        {
            RecalculateOffset();
        }

        /// <summary>
        /// Layout updates fire often; each one closes the popup once its parent no longer has an
        /// on-screen size.
        /// </summary>
        protected void OnWindowLayoutUpdated(object sender, EventArgs e)
        {
            try
            {
                if (
                    VisualHelper.Instance.GetScreenRect(this.Parent as FrameworkElement).Size ==
                    Size.Empty)
                    IsOpen = false;
                else
                    RecalculateOffset();
            }
            catch
            {
                IsOpen = false;
            }
        }

        /// <summary>
        /// A position outside the window, for example X = -5, throws into the catch, which closes
        /// the popup just as a measuring error would.
        /// </summary>
        protected void OnWindowSizeChanged(object sender, EventArgs e)
        {
            try
            {
                var relativePoint = VisualHelper.Instance.GetRelativePosition(this, CurrentWindow);
                if (relativePoint.X < 0 || relativePoint.X > CurrentWindow.Width || relativePoint.Y < 0 ||
                    relativePoint.Y > CurrentWindow.Height)
                    throw new Exception();
                RecalculateOffset();
            }
            catch
            {
                IsOpen = false;
            }
        }

        /// <summary>
        /// Changing the offset and then restoring it, for example 0 to 1 and back to 0, makes the
        /// popup place itself again without moving its final position.
        /// </summary>
        public void RecalculateOffset()
        {
            double oldVal = HorizontalOffset;
            HorizontalOffset = oldVal + 1;
            HorizontalOffset = oldVal;
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so the popup stays open while focus is in it or in its
        /// non-null child and closes as soon as focus leaves both.
        /// </summary>
        protected override void OnIsKeyboardFocusWithinChanged(DependencyPropertyChangedEventArgs e)
        {
            this.IsOpen = IsKeyboardFocusWithin || Child != null && Child.IsKeyboardFocusWithin;
        }
    }
}
