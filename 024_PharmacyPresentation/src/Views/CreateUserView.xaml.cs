using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;
using System.ComponentModel;
using System.Windows;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Interaction logic for CreateUserView.xaml
    /// </summary>
    public partial class CreateUserView : Window
    {
        #region Construcutor
        public CreateUserView()
        {
            this.InitializeComponent();

            // TryCreate can return null; the window then has no data context and no close hook.
            var viewModel = ViewModelCreator.TryCreate<CreateUserViewModel>();
            this.DataContext = viewModel;

            // When the viewmodel succesfully completes the activity, 
            // close the view...
            if (viewModel != null)
            {
                // A close action already assigned elsewhere is kept rather than replaced.
                if (viewModel.CloseAction == null)
                {
                    viewModel.CloseAction = () => this.Close();
                }
                viewModel.PropertyChanged += OnViewModelPropertyChanged;
            }
        }
        #endregion

        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Outside the shell (from the logon window) the answer sets IsOpen to false and the
            // window closes; from the shell the view model's CloseAction closes it.
            var viewModel = (CreateUserViewModel)sender;
            if (e.PropertyName == "IsOpen" && !viewModel.IsOpen && !viewModel.IsFromShell)
            {
                this.Close();
            }
        }
    }
}
