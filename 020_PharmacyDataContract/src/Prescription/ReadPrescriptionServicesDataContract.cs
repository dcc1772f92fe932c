/*
 * Serializable request that derives from DataContractBase and carries prescription service
 * identifiers as a list typed as DataContractBase, so each element can be any derived contract.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Prescription;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
	[DataContract]
	public class ReadPrescriptionServicesDataContract : DataContractBase
	{
		#region Public Properties

		[DataMember]
		public List<DataContractBase> PrescriptionServiceIdentifiers { get; set; }

		#endregion Public Properties
	}
}
