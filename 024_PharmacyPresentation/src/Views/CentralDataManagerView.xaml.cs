/*
 * Hosts a window that uses its view model, when one can be created, as data context and listens to
 * its property changes. The window closes itself once the model reports IsOpen as false.
 */
namespace Pharmacy.Presentation.Views
{
    using Pharmacy.Presentation.Helpers;
    using Pharmacy.Presentation.ViewModels;
    using System.Windows;
    using System.ComponentModel;
    public partial class CentralDataManagerView : Window
    {
        public CentralDataManagerView()
        {
            this.DataContext = ViewModelCreator.TryCreate<CentralDataManagerViewModel>();
            // The handler is attached only when a model exists; otherwise the window opens without
            // one.
            if (this.DataContext != null)
            {
                (this.DataContext as CentralDataManagerViewModel).PropertyChanged += new PropertyChangedEventHandler(OnPropertyChanged);
            }

            InitializeComponent();
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs) 
        {
            // Other property names and IsOpen becoming true are ignored.
            if (propertyChangedEventArgs.PropertyName == "IsOpen" && !(this.DataContext as CentralDataManagerViewModel).IsOpen) 
            {
                this.Close();
            }
        }
    }
}
