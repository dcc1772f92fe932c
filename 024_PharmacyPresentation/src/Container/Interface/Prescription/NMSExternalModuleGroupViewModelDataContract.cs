/*
 * Data contract that pairs an active flag with an insurance record; it has no behaviour of its
 * own.
 */
using Pharmacy.DataContract.Patient;
using Infrastructure.DataContract;

namespace Pharmacy.Presentation.Container.Interface.Prescription
{
	public class NmsExternalModuleGroupViewModelDataContract : DataContractBase
	{
		public bool IsActive { get; set; }

		public InsuranceDataContract Insurance { get; set; }
	}
}
