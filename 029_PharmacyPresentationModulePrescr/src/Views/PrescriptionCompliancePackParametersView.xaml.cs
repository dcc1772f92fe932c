/*
 * Attaches the view model, focuses the type combo after loading, and passes key presses to a
 * shared helper along with the view model's OK command.
 */
using System.Windows.Input;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.ViewModels;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for PrescriptionCompliancePackParametersView.xaml
    /// </summary>
    public partial class PrescriptionCompliancePackParametersView
    {
        public PrescriptionCompliancePackParametersView()
        {
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreate<PrescriptionCompliancePackParametersViewModel>();
            // BeginInvoke queues the focus call to run after Loaded handling finishes, not during
            // it.
            Loaded += (sender, args) => Dispatcher.BeginInvoke(new System.Action(() => { ComboTypeList.Focus(); }));
            PreviewKeyDown += OnPreviewKeyDown;
        }

        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // If DataContext is missing or another type, the key event is left unhandled.
            var dataContext = DataContext as PrescriptionCompliancePackParametersViewModel;
            if (dataContext != null)
                e.Handled = ViewHelper.SaveOnEnter(e, OkButton, dataContext.OkCommand.CanExecute, dataContext.OkCommand.Execute);
        }
    }
}
