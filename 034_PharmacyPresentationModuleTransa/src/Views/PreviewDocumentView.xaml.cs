/*
 * Shows a document preview bound to its view model and puts keyboard focus on the cancel button
 * once loaded.
 */
using Pharmacy.Presentation.Container.Interface.Transaction;
using Pharmacy.Presentation.Helpers;
using System;
using System.Windows;
using System.Windows.Controls;


namespace Pharmacy.Presentation.Module.Transaction.Views
{
	/// <summary>
	/// Interaction logic for PreviewDocumentView.xaml
	/// </summary>
	public partial class PreviewDocumentView
	{
		public PreviewDocumentView()
		{
			DataContext = ViewModelCreator.TryCreateByInterface<IPreviewDocumentViewModel>();

			InitializeComponent();

			Loaded += (a, b) =>
			{
				// Queued so focus is set after the dispatcher's pending load work.
				Dispatcher.BeginInvoke(new Action(() =>
				{
					CancelButton.Focus();
				}));
			};
		}
	}
}
