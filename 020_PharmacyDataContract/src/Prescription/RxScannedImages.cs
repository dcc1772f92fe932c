/*
 * Serializable holder for a total count of scanned images. The count is tied through
 * ViewModelProperty to the batch precheck context event.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
	[DataContract]
	public class RxScannedImages
	{
		#region Public Properties

		[DataMember]
		[ViewModelProperty(ContextEvent = ContextViewModelEvent.BatchPrecheck)]
		public int TotalImages { get; set; }
		#endregion Public Properties
	}
}
