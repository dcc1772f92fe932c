/*
 * Serializable description of one document: its OID, type, state, pickup details, upload date,
 * files and comments, plus the patient as a Guid, a full record, or both.
 * TorsaTroListDocumentResponseDataContract returns a list of these.
 */
using Infrastructure.DataContract;
using Pharmacy.DataContract.TorsaTro.Enum;
using Pharmacy.DataContract.Patient;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroDocumentDataContract : DataContractBase
    {
        [DataMember]
        public string OID { get; set; }
        [DataMember]
        public TorsaTroDocumentType Type { get; set; }
        [DataMember]
        public TorsaTroDocumentState State { get; set; }
        [DataMember]
        public TorsaTroDocumentPickupType PickupType { get; set; }
        /// <summary>
        /// Nullable, unlike UploadDate, so a missing pickup date stays null, while an unset
        /// UploadDate reads as DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime? PickupDate { get; set; }
        [DataMember]
        public DateTime UploadDate { get; set; }
        [DataMember]
        public List<TorsaTroDocumentFileDataContract> Files { get; set; }
        [DataMember]
        public List<string> Comments { get; set; }
        [DataMember]
        public Guid? PatientOid { get; set; }
        [DataMember]
        public PatientDataContract Patient { get; set; }
    }
}
