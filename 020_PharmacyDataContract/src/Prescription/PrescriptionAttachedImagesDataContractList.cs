/*
 * Serializable list that derives from DataContractBase and holds an array of attached prescription
 * image contracts.
 */
using Infrastructure.DataContract;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
	[DataContract]
	public class PrescriptionAttachedImagesDataContractList : DataContractBase
	{
		#region Public Properties

		[DataMember]
		public PrescriptionAttachedImagesDataContract[] AttachedImagesDataContracts { get; set; }

		#endregion Public Properties

	}
}
