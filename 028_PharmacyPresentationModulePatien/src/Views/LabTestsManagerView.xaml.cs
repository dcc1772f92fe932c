/*
 * Hosts the lab tests manager window and lets its view model close it: the window listens for the
 * view model's property changes and closes itself once IsOpen turns false.
 */
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.ViewModels;
using System.ComponentModel;
using System.Windows;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// Interaction logic for LabTestsManagerView.xaml
    /// </summary>
    public partial class LabTestsManagerView : Window
    {
        #region C'tor

        public LabTestsManagerView()
        {
            // Set before InitializeComponent, so markup bindings see the view model from the
            // start.
            DataContext = ViewModelCreator.TryCreate<LabTestsManagerViewModel>();

            // With no view model, no listener is attached and IsOpen can never close the window.
            if (DataContext != null)
            {
                ((NotificationObject)(LabTestsManagerViewModel)DataContext).PropertyChanged += OnPropertyChanged;
            }

            InitializeComponent();
        }

        #endregion

        #region Methods

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (propertyChangedEventArgs.PropertyName == "IsOpen")
            {
                // Only a change to false has an effect; IsOpen becoming true is ignored.
                if (!((LabTestsManagerViewModel)DataContext).IsOpen)
                {
                    Close();
                }
            }
        }

        #endregion
    }
}
