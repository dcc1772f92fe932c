/*
 * Serializable claim-result entry: one field of a claim result with its string value, format type,
 * optional index and coverage status unique id. It also implements ICloneable by copying members
 * into a new instance.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Interface;

namespace Pharmacy.DataContract.Prescription
{
	[DataContract]
	public class PrescriptionServiceClaimResultDataContract : DataContractBase, ICloneable
	{
		#region Public Properties

		[DataMember]
		public short? Index { get; set; }

		[DataMember]
		public ClaimResultField Field { get; set; }

		[DataMember]
		public string Value { get; set; }

		[DataMember]
		public FormatType FormatType { get; set; }

		[DataMember]
		public Guid CoverageStatusUniqueId { get; set; }

		/// <summary>
		/// Neither this property nor CoverageStatusId has a DataMember attribute, so both are lost
		/// across serialization and hold values only in process.
		/// </summary>
		public long PrescriptionServiceId { get; set; }

		public long CoverageStatusId { get; set; }

		#endregion Public Properties

		#region ICloneable Members

		/// <summary>
		/// Copies every member one by one, including the inherited Id and UniqueId, into a new
		/// object. Because all members are value types or strings, changing the clone's members
		/// never changes the source.
		/// </summary>
		public object Clone()
		{
			var clone = new PrescriptionServiceClaimResultDataContract()
			{
				Id = Id,
				UniqueId = UniqueId,
				Field = Field,
				Value = Value,
				FormatType = FormatType,
				CoverageStatusUniqueId = CoverageStatusUniqueId,
				PrescriptionServiceId = PrescriptionServiceId,
				CoverageStatusId = CoverageStatusId,
				Index = Index,
			};
			return clone;
		}

		#endregion

	}
}
