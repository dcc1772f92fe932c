/*
 * Sets up the lab results print panel: attaches its view model, picks the first focused control by
 * button visibility, and sends Enter to the print command.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.ViewModels;

namespace Pharmacy.Presentation.Module.Patient.Views
{
	public partial class PrintLabResultsParametersView : UserControl
	{
		public PrintLabResultsParametersView()
		{
			InitializeComponent();
			DataContext = ViewModelCreator.TryCreate<PrintLabResultsParametersViewModel>();
			Loaded += (a, b) => Dispatcher.BeginInvoke(new Action(
			() =>
			{
				// Focus is deferred to the dispatcher; a hidden button cannot take focus, so the
				// date filter is the fallback.
				if (SelectAllLabTestsButton.IsVisible)
					SelectAllLabTestsButton.Focus();
				else
					QuickDateFilterComboBox.Focus();
			}));
			PreviewKeyDown += OnPreviewKeyDown;
		}

		private void OnPreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (DataContext is PrintLabResultsParametersViewModel viewModel)
				e.Handled = ViewHelper.SaveOnEnter(e, PrintButton, viewModel.PrintCommand.CanExecute, viewModel.PrintCommand.Execute);
		}

		/// <summary>
		/// Moves focus to the button whenever it becomes visible; hiding it leaves focus where it
		/// is.
		/// </summary>
		private void SelectAllLabTestsButtonIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			if ((bool)e.NewValue)
				SelectAllLabTestsButton.Focus();
		}
	}
}
