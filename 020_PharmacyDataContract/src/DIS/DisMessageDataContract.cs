/*
 * Extends a DIS request with the patient, the prescription, the message text, a cancel flag and an
 * optional date window, plus paging state for each kind of message.
 */
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.ExternalSystem.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;


namespace Pharmacy.DataContract.DIS
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// Contract for message/note exchange between pharmacy and pharmacist
    /// </summary>
    [DataContract]
    public class DisMessageDataContract : DisRequestDataContract
    {
        [DataMember]
        public PatientDataContract Patient { get; set; }

        [DataMember]
        public PrescriptionServiceDataContract Prescription { get; set; }

        [DataMember]
        public string RequestMessage { get; set; }

        [DataMember]
        public bool IsRequestCanceled { get; set; }

        /// <summary>
        /// Both bounds are nullable, so either one can be left unset.
        /// </summary>
        [DataMember]
        public DateTime? QueryDateStart { get; set; }

        [DataMember]
        public DateTime? QueryDateEnd { get; set; }

        /// <summary>
        /// Keyed by ExternalSystemMessages, so there is at most one pagination entry per message
        /// kind. The dictionary itself is null when nothing sets it.
        /// </summary>
        [DataMember]
        public Dictionary<ExternalSystemMessages, DisQueryPaginationInformation> QueryContinuation { get; set; }

    }
}
