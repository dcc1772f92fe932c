/*
 * Code-behind for a print preview that handles focus, keyboard shortcuts and window sizing. On
 * load it focuses the print button. Plus and minus key presses are turned into clicks on the
 * increase and decrease buttons inside the Telerik numeric spinner. When the document viewer
 * loads, it fits the pages and sets the hosting window's state. The spinner's buttons are found by
 * name through FindChild, a recursive visual-tree search, and PressButton clicks them by raising
 * their Click event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using Pharmacy.Presentation.ViewModel;
using Telerik.Windows.Controls;

namespace Pharmacy.Presentation.Views
{
    public partial class PreviewControl
    {
        public PreviewControl()
        {
            this.InitializeComponent();

            this.Loaded += (sender, args) =>
                          {
                              // BeginInvoke queues the focus call to run after the Loaded handler
                              // has returned, instead of running it inside the handler.
                              this.Dispatcher.BeginInvoke(
                                  new Action(
                                      () =>
                                          {
                                              this.PrintButton.Focus();
                                          }));
                          };
        }
        
        /// <summary>
        /// Both the numeric keypad and the main keyboard plus and minus keys are handled. Marking
        /// the event handled stops the key from also reaching the focused control.
        /// </summary>
        private void OnPrintPreviewPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Bail if the Ctrl key is down.
            if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
            {
                return;
            }

            if (e.Key == Key.Add || e.Key == Key.OemPlus)
            {
                PressButton(FindChild<RepeatButton>(this.RadNumericUpDown, "increase"));
                e.Handled = true;
            }
            if (e.Key == Key.Subtract || e.Key == Key.OemMinus)
            {
                PressButton(FindChild<RepeatButton>(this.RadNumericUpDown, "decrease"));
                e.Handled = true;
            }
        }
        
        /// <summary>
        /// Embedded previews, and viewers with no host window, just fit the page width. Otherwise a
        /// layout wider than 712 or taller than 900 units maximizes the window and shows one page
        /// across. For example, an 800×600 layout maximizes the window, while a 700×880 layout sets
        /// it back to normal.
        /// </summary>
        private void PreviewDocumentViewer_OnLoaded(object sender, RoutedEventArgs e)
        {
            PrintPreviewViewModel vm = this.DataContext as PrintPreviewViewModel;
            if (vm != null && vm.IsEmbedded)
            {
                PreviewDocumentViewer.FitToWidth();
                return;
            }

            Window window = Window.GetWindow(this.PreviewDocumentViewer);
            if (window == null)
            {
                PreviewDocumentViewer.FitToWidth();
                return;
            }

            if ((this.PrintPreviewMasterLayout.ActualWidth > 712) || (this.PrintPreviewMasterLayout.ActualHeight > 900))
            {
                // maximize and fit one page across
                window.WindowState = WindowState.Maximized;
                this.PreviewDocumentViewer.FitToMaxPagesAcross(1);
                return;
            }

            window.WindowState = WindowState.Normal;
        }

        private static void PressButton(RepeatButton button)
        {
            if (button == null)
            {
                return;
            }
            // Raising ClickEvent runs the button's Click handlers as a click would. A null button,
            // meaning the part was not found, is ignored.
            button.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
        }

        /// <summary>
        /// Searches the visual tree below parent depth first for the first element of type T, and
        /// also matches Name when childName is given. Returns null when parent is null or nothing
        /// matches.
        /// </summary>
        public static T FindChild<T>(DependencyObject parent, string childName) where T : DependencyObject
        {
            if (parent == null)
            {
                return null;
            }

            T foundChild = null;
            int childrenCount = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < childrenCount; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                T childType = child as T;
                // A child that is not of type T is searched recursively, so its descendants are
                // checked before its later siblings.
                if (childType == null)
                {
                    foundChild = FindChild<T>(child, childName);
                    if (foundChild != null)
                    {
                        break;
                    }

                    continue;
                }

                // A child of type T whose name does not match is skipped without searching beneath
                // it. A null or empty childName accepts the first T found.
                if (!string.IsNullOrEmpty(childName))
                {
                    var frameworkElement = child as FrameworkElement;
                    if (frameworkElement == null || (frameworkElement.Name != childName))
                    {
                        continue;
                    }

                    foundChild = (T)child;
                }
                else
                {
                    foundChild = (T)child;
                }

                break;
            }
            return foundChild;
        }
    }
}
