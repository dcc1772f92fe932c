/*
 * Code-behind for the custom label print control. It sets the view model, focuses Note2TextBox on
 * load, and passes Enter key presses to the view model's print command.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.ViewModels;

namespace Pharmacy.Presentation.Module.Patient.Views
{
	public partial class PrintCustomLabelView : UserControl
	{
		public PrintCustomLabelView()
		{
			InitializeComponent();

			DataContext = ViewModelCreator.TryCreate<PrintCustomLabelViewModel>();

			Loaded += delegate { Dispatcher.BeginInvoke(new Action(() => { Note2TextBox.Focus(); })); };

			// The preview (tunneling) event sees keys before child controls such as text boxes can
			// handle them.
			PreviewKeyDown += OnPreviewKeyDown;
		}

		private void OnPreviewKeyDown(object sender, KeyEventArgs e)
		{
			// If the data context is not a PrintCustomLabelViewModel, the key is left unhandled.
			var viewModel = DataContext as PrintCustomLabelViewModel;
			if (viewModel != null)
				e.Handled = ViewHelper.SaveOnEnter(e, OkButton, viewModel.PrintCommand.CanExecute, viewModel.PrintCommand.Execute);
		}
	}
}
