/*
 * Code-behind that sets a view model, found by its interface, as the data context and focuses the
 * first tab stop once the view has loaded.
 */
using System;
using System.Windows.Input;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.Interface;

namespace Pharmacy.Presentation.Module.Patient.Views
{
	public partial class PaperClaimCardTemplateManagerView
	{
		public PaperClaimCardTemplateManagerView()
		{
			InitializeComponent();

			DataContext = ViewModelCreator.TryCreateByInterface<IPaperClaimCardTemplateManagerViewModel>();

			Loaded += delegate
			{
			    // Queued on the dispatcher so the focus move runs after the work already queued
			    // when Loaded fires.
			    Dispatcher.BeginInvoke(new Action(() => { MoveFocus(new TraversalRequest(FocusNavigationDirection.First)); }));
			};
		}
	}
}
