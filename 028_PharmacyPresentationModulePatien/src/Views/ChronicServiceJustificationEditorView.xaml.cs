/*
 * Code-behind for the chronic service justification editor. Once loaded, it scrolls to the top and
 * moves focus to the first control. Enter is routed to the view model's save command through the
 * shared helper.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.ViewModels;

namespace Pharmacy.Presentation.Module.Patient.Views
{
	public partial class ChronicServiceJustificationEditorView
		: UserControl
	{
		public ChronicServiceJustificationEditorView()
		{
			InitializeComponent();
			Loaded += (sender, args) =>
				{
					// Both steps are queued on the dispatcher rather than run inside the Loaded
					// handler, so they happen after it returns, with the scroll queued first.
					Dispatcher.BeginInvoke(new Action(() => ScrollViewer.ScrollToHome()));
					Dispatcher.BeginInvoke(
						new Action(() =>
						{
							MoveFocus(
								new TraversalRequest(
									FocusNavigationDirection.First));
						}));
				};
			PreviewKeyDown += OnPreviewKeyDown;
		}

		private void OnPreviewKeyDown(
			object sender,
			KeyEventArgs e)
		{
			// When the DataContext is not this view model, keys pass through unhandled.
			if (DataContext is ChronicServiceJustificationEditorViewModel viewModel)
			{
				e.Handled = ViewHelper.SaveOnEnter(
					e,
					SaveButton,
					viewModel.SaveCommand.CanExecute,
					viewModel.SaveCommand.Execute);
			}
		}
	}
}
