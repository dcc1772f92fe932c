using System.Windows;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Patient.Views
{
	/// <summary>
	/// Interaction logic for PregnancyEditorView.xaml
	/// </summary>
	public partial class PregnancyEditorView : UserControl
	{
		public PregnancyEditorView()
		{
			// The date pickers and check boxes exist only after this call.
			InitializeComponent();
		}

	}
}
