/*
 * Sets the view model for the compliance pack print view and focuses its first tab stop after
 * loading.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.ViewModels;

namespace Pharmacy.Presentation.Module.Patient.Views
{
	public partial class PrintPatientCompliancePackView
	{
		public PrintPatientCompliancePackView()
		{
			// This is assigned ahead of InitializeComponent, so XAML bindings resolve against it
			// as they are created.
			DataContext = ViewModelCreator.TryCreate<PrintPatientCompliancePackViewModel>();

			InitializeComponent();

			Loaded += delegate
			{Dispatcher.BeginInvoke(new Action(() => { MoveFocus(new TraversalRequest(FocusNavigationDirection.First)); }));};
		}
	}
}
