/*
 * Sets up the care plan print panel: attaches its view model, focuses the care plan list after
 * loading, and sends Enter to the print command.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.ViewModels;

namespace Pharmacy.Presentation.Module.Patient.Views
{
	public partial class PrintCarePlanParametersView : UserControl
	{
		public PrintCarePlanParametersView()
		{
			InitializeComponent();
			DataContext = ViewModelCreator.TryCreate<PrintCarePlanParametersViewModel>();
			// Focus is queued on the dispatcher so that it is set after the loading work already
			// queued.
			Loaded += (a, b) => Dispatcher.BeginInvoke(new Action(
			() =>
			{
				CarePlansComboBox.Focus();
			}));
			PreviewKeyDown += OnPreviewKeyDown;
		}

		private void OnPreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (DataContext is PrintCarePlanParametersViewModel viewModel)
				e.Handled = ViewHelper.SaveOnEnter(e, OkButton, viewModel.PrintCommand.CanExecute, viewModel.PrintCommand.Execute);
		}
	}
}
