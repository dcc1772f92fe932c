/*
 * Code-behind that creates the notification view model, sets it as data context, and lets its
 * Close and Minimize events close or minimize the window; Escape also closes it.
 */
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Agenda.ViewModels;
using System.Windows;
using System.Windows.Input;

namespace Pharmacy.Presentation.Module.Agenda.Views
{
    public partial class AppointmentNotificationWindow : Window
    {
        public AppointmentNotificationWindow()
        {
            this.InitializeComponent();

            var viewModel = ViewModelCreator.TryCreate<AppointmentNotificationViewModel>();

            this.DataContext = viewModel;
            // The view model may be null, so its events are hooked only when one was created.
            if (viewModel != null)
            {
                viewModel.Close += Close;
                viewModel.Minimize += ViewModel_Minimize;
            }
            // Making the main window the owner keeps this window above it.
            this.Owner = Application.Current.MainWindow;     

            this.KeyDown += AppointmentNotification_KeyDown;
        }

        private void AppointmentNotification_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
                this.Close();
        }

        private void ViewModel_Minimize()
        {
            this.WindowState = WindowState.Minimized;
        }
    }
}
