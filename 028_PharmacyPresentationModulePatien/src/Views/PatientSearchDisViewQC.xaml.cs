/*
 * Code-behind for a patient search view that takes its view model from ViewModelCreator.TryCreate,
 * moves keyboard focus to the last-name box once loaded, and runs the view model's Reset command
 * each time the view becomes hidden.
 */
using System.Windows;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.ViewModels;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// Lógica de interacción para PatientSearchDisViewQC.xaml
    /// </summary>
    public partial class PatientSearchDisViewQC
    {
        #region Constructor/Destructor

        public PatientSearchDisViewQC()
        {
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreate<PatientSearchDisViewModelQC>();
            Loaded += (sender, args) =>
            {
                // Focus is queued on the dispatcher rather than set inside the Loaded handler, so
                // it runs only after that handler has returned.
                Dispatcher.BeginInvoke(new System.Action(() =>
                {
                    SearchLastNameQCTextBox.Focus();

                }), null);
            };

            IsVisibleChanged += PatientSearchDisViewQC_OnIsVisibleChanged;
        }

        private void PatientSearchDisViewQC_OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (IsVisible == false)
            {
                // A null DataContext passes the cast and is absorbed by the null check below, but
                // a DataContext of another type makes the cast throw.
                var viewModel = (PatientSearchDisViewModelQC) DataContext;

                viewModel?.Reset.Execute();


            }
        }
        #endregion
    }
}
