/*
 * Lets the Enter key save the coverage editor through a shared helper. The view model is read from
 * the DataContext on each key press, so a replaced DataContext is picked up.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.ViewModels;

namespace Pharmacy.Presentation.Module.Patient.Views
{
	/// <summary>
	/// Interaction logic for PatientDetailCoverageEditorView.xaml
	/// </summary>
	public partial class PatientDetailCoverageEditorView : UserControl
	{
		public PatientDetailCoverageEditorView()
		{
			this.InitializeComponent();

			// PreviewKeyDown tunnels, so Enter reaches this handler before child controls process
			// it.
			this.PreviewKeyDown += OnPreviewKeyDown;
		}


		private void OnPreviewKeyDown(object sender, KeyEventArgs e)
		{
			// If the DataContext is not this view model type, the key event is left untouched.
			var viewmodel = this.DataContext as PatientDetailCoverageEditorViewModel;
			if (viewmodel != null)
				e.Handled = ViewHelper.SaveOnEnter(e, this.SaveInsuranceButton, viewmodel.SaveCommand.CanExecute, viewmodel.SaveCommand.Execute);
		}
	}
}
