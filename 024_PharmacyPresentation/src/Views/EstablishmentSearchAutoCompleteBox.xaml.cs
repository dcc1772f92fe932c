namespace Pharmacy.Presentation.Views
{
	/// <summary>
	/// Interaction logic for EstablishmentSearchAutoCompleteBox.xaml
	/// </summary>
	public partial class EstablishmentSearchAutoCompleteBox
	{
		/// <summary>
		/// Layout-only control; code-behind adds nothing beyond loading the search and creation
		/// popup.
		/// </summary>
		public EstablishmentSearchAutoCompleteBox()
		{
			InitializeComponent();
		}
	}
}
