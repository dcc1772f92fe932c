/*
 * Window that shows the central data manager view model and closes itself when the view model
 * reports IsOpen as false. It subscribes to PropertyChanged before InitializeComponent, so it
 * reacts to changes from the start.
 */
using Pharmacy.Presentation.Module.Prescription.ViewModels;
using System.ComponentModel;
using System.Windows;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for CentralDataManagerView.xaml
    /// </summary>
    public partial class CentralDataManagerView : Window
    {
        public CentralDataManagerView(CentralDataManagerViewModel viewModel)
        {
            DataContext = viewModel;
            viewModel.PropertyChanged += OnPropertyChanged;
            InitializeComponent();
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // The property name is compared as a plain string. Only a change to false closes the
            // window, and a change to true is ignored.
            if (propertyChangedEventArgs.PropertyName == "IsOpen" && !((CentralDataManagerViewModel)DataContext).IsOpen)
            {
                Close();
            }
        }
    }
}
