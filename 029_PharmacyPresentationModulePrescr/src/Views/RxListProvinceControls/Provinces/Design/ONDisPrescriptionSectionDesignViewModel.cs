/*
 * Exposes two fixed dispense-number strings, set once in the constructor and read-only afterwards.
 */
namespace Pharmacy.Presentation.Module.Prescription.Views.RxListProvinceControls.Provinces.Design
{
	public class ONDisPrescriptionSectionDesignViewModel
	{
		public ONDisPrescriptionSectionDesignViewModel()
		{
			RxDisNumber = "6FHB";
			RxDisNumberPadded = "0006FHB";
		}

		public string RxDisNumber		{ get; private set; }
		public string RxDisNumberPadded { get; private set; }
	}
}
