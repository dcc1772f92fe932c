/*
 * Code-behind for signing compliance pack changes; the view makes its own view model and focuses
 * the first control once loaded.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.ViewModels;

namespace Pharmacy.Presentation.Module.Patient.Views
{
	public partial class SignPatientCompliancePackChangesView
		: UserControl
	{
		public SignPatientCompliancePackChangesView()
		{
			// The DataContext is set before InitializeComponent, so bindings built during
			// initialisation already see this view model.
			DataContext = ViewModelCreator.TryCreate<SignPatientCompliancePackChangesViewModel>();
			InitializeComponent();
			Loaded += (sender, args) =>
				{
					Dispatcher.BeginInvoke(
						new Action(() =>
						{
							MoveFocus(
								new TraversalRequest(
									FocusNavigationDirection.First));
						}));
				};
		}
	}
}
