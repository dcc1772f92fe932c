using Infrastructure.DataContract;
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Pharmacy.DataContract.Patient
{
    /// <summary>
    /// Request to attach a portal document to a prescription. It pairs the document with the
    /// consent task it came through.
    /// </summary>
    [DataContract]
    public class PatientPortalCreatePrescriptionDocumentStashDataContract : DataContractBase
    {
        /// <summary>
        /// The identifier of the Torsatro document that has been sent
        /// via Messagerie and needs to be "refilled" into the prescription
        /// </summary>
        [DataMember]
        public string TorsaTroDocumentOID { get; set; }

        /// <summary>
        /// The TaskItemPharmacyLinkPatientProfileConsent unique id
        /// </summary>
        [DataMember]
        public Guid? PharmacyLinkTaskUniqueId { get; set; }
    }
}
