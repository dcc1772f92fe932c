/*
 * Builds the recent patient history view and sets a view model from ViewModelCreator as its data
 * context, with no further behaviour.
 */
using System.Windows.Controls;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.ViewModels;

namespace Pharmacy.Presentation.Module.Patient.Views
{
	public partial class RecentPatientHistoryView : UserControl
	{
		public RecentPatientHistoryView()
		{
			InitializeComponent();
			DataContext = ViewModelCreator.TryCreate<RecentPatientHistoryViewModel>();
		}
	}
}
