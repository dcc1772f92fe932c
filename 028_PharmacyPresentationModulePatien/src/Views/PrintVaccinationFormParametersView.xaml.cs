/*
 * Sets up the vaccination form print panel: attaches its view model, focuses the influenza form
 * option after loading, and sends Enter to the print command.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.ViewModels;

namespace Pharmacy.Presentation.Module.Patient.Views
{
	public partial class PrintVaccinationFormParametersView : UserControl
	{
		public PrintVaccinationFormParametersView()
		{
			InitializeComponent();
			DataContext = ViewModelCreator.TryCreate<PrintVaccinationFormParametersViewModel>();
			Loaded += (a, b) => Dispatcher.BeginInvoke(new Action(
			() =>
			{
				IsInfluenzaFormRadioButton.Focus();
			}));
			PreviewKeyDown += OnPreviewKeyDown;
		}

		/// <summary>
		/// PreviewKeyDown tunnels, so this handler sees keys before the focused child does; if
		/// DataContext is not this view model, the key is left unhandled.
		/// </summary>
		private void OnPreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (DataContext is PrintVaccinationFormParametersViewModel viewModel)
				e.Handled = ViewHelper.SaveOnEnter(e, OkButton, viewModel.PrintCommand.CanExecute, viewModel.PrintCommand.Execute);
		}
	}
}
