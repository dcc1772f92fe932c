/*
 * Code-behind for a user control that takes its view model from ViewModelCreator and, after
 * loading, moves keyboard focus to the first focusable element inside it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Interaction logic for EventsHistoryViewerView.xaml
    /// </summary>
    public partial class EventsHistoryViewerView : UserControl
    {
        public EventsHistoryViewerView()
        {
            DataContext = ViewModelCreator.TryCreate<EventsHistoryViewerViewModel>();

            InitializeComponent();
            Loaded += (a, b) => {

                // BeginInvoke defers the focus move until the Loaded handling has finished.
                Dispatcher.BeginInvoke((System.Action)(() =>
                {
                    MoveFocus(new TraversalRequest(FocusNavigationDirection.First));

                }), new object[] { });

            };

        }
    }
}
