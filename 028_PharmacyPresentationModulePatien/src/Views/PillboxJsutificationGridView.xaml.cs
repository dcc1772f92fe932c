/*
 * Code-behind for a WPF user control whose layout and bindings come entirely from its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;
using Pharmacy.Presentation.Module.Patient.ViewModels;

namespace Pharmacy.Presentation.Module.Patient.Views
{
	/// <summary>
	/// Interaction logic for PillboxJustificationGridView.xaml
	/// </summary>
	public partial class PillboxJustificationGridView : UserControl
	{
		public PillboxJustificationGridView()
		{
			// Loads the XAML and hooks up its named elements and event handlers, so it must run
			// before they are used.
			InitializeComponent();
		}

		private void IncludeInactive_Checked(object sender, RoutedEventArgs e)
		{
		}
	}
}
