namespace Pharmacy.Presentation.Module.Transaction.Views
{
	/// <summary>
	/// View of the claim section: the shared claim view, registered in the
	/// PrescriptionClaimTransactionRegion. No DataContext is assigned here.
	/// </summary>
	public class PrescriptionClaimTransactionView : PrescriptionBaseClaimTransactionView
	{
	}
}
