using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.USS
{
    /// <summary>
    /// Class TransferOutPrescriptionDataContract.
    /// </summary>
    [DataContract]
	public class TransferOutPrescriptionDataContract : DataContractBase
	{
		/// <summary>
		/// Gets or sets the transfer unique id.
		/// </summary>
		/// <value>The transfer unique id.</value>
		[DataMember]
		public Guid TransferUniqueId { get; set; }

		/// <summary>
		/// Gets or sets the prescription rx number.
		/// </summary>
		/// <value>The prescription rx number.</value>
		[DataMember]
		public long PrescriptionRxNumber { get; set; }

		/// <summary>
		/// Gets or sets the prescription identifier.
		/// </summary>
		/// <value>The prescription identifier.</value>
		[DataMember]
		public Guid PrescriptionIdentifier { get; set; }

		/// <summary>
		/// Gets or sets the prescription unique id.
		/// </summary>
		/// <value>The prescription unique id.</value>
		[DataMember]
		public Guid PrescriptionUniqueId { get; set; }

		/// <summary>
		/// Gets or sets the prescription service unique id.
		/// </summary>
		/// <value>The prescription service unique id.</value>
		[DataMember]
		public Guid PrescriptionServiceUniqueId { get; set; }

		/// <summary>
		/// Gets or sets the transferred qty.
		/// </summary>
		/// <value>The transferred qty.</value>
		[DataMember]
		public decimal? TransferredQty { get; set; }

        /// <summary>
        /// Gets or sets the validation error messages.
        /// </summary>
        /// <value>The validation error messages.</value>
		[DataMember]
        public string ValidationErrorMessages { get; set; }

        /// <summary>
        /// Gets or sets the validation error code.
        /// </summary>
        /// <value>The validation error code.</value>
        [DataMember]
        public TransferOutValidationErrorCode? ValidationErrorCode { get; set; }

        /// <summary>
        /// Gets or sets the file infos.
        /// </summary>
        /// <value>The file infos.</value>
        [DataMember]
        public FileInfoDataContract[] FileInfos { get; set; }
	}
}
