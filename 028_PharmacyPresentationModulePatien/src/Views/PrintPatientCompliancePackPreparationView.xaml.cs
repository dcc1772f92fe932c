/*
 * Sets the view model for the compliance pack preparation print view and focuses its first tab
 * stop after loading.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.ViewModels;

namespace Pharmacy.Presentation.Module.Patient.Views
{
	public partial class PrintPatientCompliancePackPreparationView
	{
		public PrintPatientCompliancePackPreparationView()
		{
			// This runs before InitializeComponent, so bindings created from the XAML already find
			// this view model.
			DataContext = ViewModelCreator.TryCreate<PrintPatientCompliancePackPreparationViewModel>();

			InitializeComponent();

			Loaded += delegate
			{Dispatcher.BeginInvoke(new Action(() => { MoveFocus(new TraversalRequest(FocusNavigationDirection.First)); }));};
		}
	}
}
