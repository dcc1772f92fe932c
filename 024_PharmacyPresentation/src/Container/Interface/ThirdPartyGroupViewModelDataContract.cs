/*
 * Extends PatientCardDataContract yet also holds a separate PatientCard property, plus an
 * insurance record and three flags, all of them plain settable properties.
 */
using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.Container.Interface
{
	public class ThirdPartyGroupViewModelDataContract : PatientCardDataContract
	{
		public PatientCardDataContract PatientCard { get; set; }

		public InsuranceDataContract Insurance { get; set; }

        public bool IsActive { get; set; }

        public bool IsPackCovered { get; set; }

        public bool IsToClaim { get; set; }
	}
}
