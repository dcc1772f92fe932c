/*
 * Hosts the change-password view model in a window and closes the window when the view model
 * reports IsOpen turning false.
 */
using System.ComponentModel;
using System.Windows;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Views
{
    public partial class ChangePwdView : Window
    {
        public ChangePwdView()
        {
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreate<ChangePwdViewModel>();
            // TryCreate can leave DataContext null; the handler is then never attached, so the
            // window would not close on the view model's signal.
            if (DataContext != null)
            {
                ((ChangePwdViewModel)DataContext).PropertyChanged += OnViewModelPropertyChanged;
            }
        }

        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The change-password answer sets IsOpen to false: the window closes and LogonManager
            // reads ExecuteChangePwd after ShowDialog.
            if (e.PropertyName == "IsOpen" && !((ChangePwdViewModel)sender).IsOpen)
            {
                Close();
            }
        }
    }
}
