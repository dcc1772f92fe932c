using System.ComponentModel;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// The DIS consent window: shows the view model it is given and closes when the view model
    /// sets IsOpen to false.
    /// </summary>
    public partial class DisConsentView
    {
        public DisConsentView(DisConsentViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
            viewModel.PropertyChanged += OnViewModelPropertyChanged;
        }

        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsOpen" && !((DisConsentViewModel)sender).IsOpen)
            {
                Close();
            }
        }
    }
}
