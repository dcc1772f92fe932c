/*
 * Content of the confirmation popup that keeps keyboard focus on its NoButton, both when it loads
 * and whenever focus moves within it.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Infrastructure.WPF.ConfirmationButton
{
    /// <summary>
    /// Interaction logic for ConfirmationButtonView.xaml
    /// </summary>
    public partial class ConfirmationButtonView : UserControl
    {
        public ConfirmationButtonView()
        {
            InitializeComponent();

            this.Loaded += (s, e) =>
            {
                // Queued on the dispatcher so that focus is set after the Loaded handling
                // finishes.
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    NoButton.Focus();
                }));
            };

            // Fires both when focus enters and when it leaves, and refocuses NoButton each time.
            IsKeyboardFocusWithinChanged += (s, e) =>
            {
                NoButton.Focus();
            };
        }
    }
}
