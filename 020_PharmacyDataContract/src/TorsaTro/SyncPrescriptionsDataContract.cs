/*
 * Request that bundles a list of TorsaTroPrescriptionDataContract entries with one product
 * information block, on top of the base request members.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.TorsaTro
{
	[DataContract]
	public class SyncPrescriptionsDataContract : TorsaTroBaseRequestDataContract
    {
		/// <summary>
		/// Each entry also has its own ProductInformations member, separate from the one on this
		/// contract.
		/// </summary>
		[DataMember]
		public List<TorsaTroPrescriptionDataContract> Prescriptions { get; set; }

		[DataMember]
		public TorsaTroProductInformationsDataContract ProductInformations { get; set; }
	}
}
