/*
 * Notification window for provider status. It closes on Escape or when an ApplicationInactiveEvent
 * is published, and it places itself at the top right of the screen's work area when loaded.
 */
using System.Windows;
using System.Windows.Input;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using CommonServiceLocator;
using Infrastructure.WPF.PrismEvent;

namespace Pharmacy.Presentation.Views
{
    public partial class ProvidersStatusNotificationView
    {
        public ProvidersStatusNotificationView()
        {
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreate<ProvidersStatusNotificationViewModel>();
            PreviewKeyDown += HandleEsc;

            var eventManager = ServiceLocator.Current.GetInstance<IEventManager>();
            eventManager.Subscribe<ApplicationInactiveEvent>(OnApplicationInactiveEvent);
        }

        private void OnApplicationInactiveEvent(ApplicationInactiveEvent obj)
        {
            Close();
        }

        private void HandleEsc(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
                Close();
        }

        private void WindowLoaded(object sender, RoutedEventArgs e)
        {
            Rect workArea = SystemParameters.WorkArea;
            // Aligns the window's right edge with the work area's right edge: for a work area
            // ending at 1920 and a Width of 400, Left is 1520. Top is fixed at 45.
            Left = (workArea.Right - Width);
            Top = 45;
        }
    }
}
