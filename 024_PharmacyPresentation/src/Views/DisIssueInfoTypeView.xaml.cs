using System.Windows;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Interaction logic for DisIssueInfoTypeView.xaml
    /// </summary>
    public partial class DisIssueInfoTypeView
	{
		/// <summary>
		/// Holds prescription, dispense and observation tabs; no logic in code-behind.
		/// </summary>
		public DisIssueInfoTypeView()
		{
			InitializeComponent();
		}
	}
}
