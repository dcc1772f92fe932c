/*
 * Code-behind for the compliance pack preparation parameters window. It creates its view model,
 * puts focus on the administration type combo once loaded, and lets Enter trigger the OK command
 * through ViewHelper.SaveOnEnter when that command can execute.
 */
using System;
using System.Windows.Input;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.ViewModels;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    public partial class CompliancePackPreparationParameterView
    {
        public CompliancePackPreparationParameterView()
        {
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreate<CompliancePackPreparationParametersViewModel>();
            Loaded += (a, b) =>
            {
                // Deferred through the dispatcher so focus is set after loading finishes, when the
                // combo can accept it.
                Dispatcher.BeginInvoke(new Action(() => ComboAdministrationTypeList.Focus()));
            };
            PreviewKeyDown += OnPreviewKeyDown;
        }

        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Skips key handling when the view model could not be created.
            if (DataContext is CompliancePackPreparationParametersViewModel)
            {
                var viewModel = (CompliancePackPreparationParametersViewModel)DataContext;
                e.Handled = ViewHelper.SaveOnEnter(e, OkButton, viewModel.OkCommand.CanExecute, viewModel.OkCommand.Execute);
            }
        }
    }
}
