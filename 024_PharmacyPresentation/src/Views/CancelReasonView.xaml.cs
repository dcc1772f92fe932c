/*
 * Once the view has loaded, it queues a move of keyboard focus to the next element in tab order.
 */
using Infrastructure.WPF;
using System.Windows;
using System.Windows.Input;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Interaction logic for CancelReasonView.xaml
    /// </summary>
    public partial class CancelReasonView
    {
        public CancelReasonView()
        {
            InitializeComponent();

            Loaded += (a, b) =>
            {
                // This is deferred through the dispatcher so that the focus move runs after the
                // Loaded handling completes.
                Dispatcher.BeginInvoke((System.Action)(() =>
                {
                    MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                }));
            };
        }
    }
}
