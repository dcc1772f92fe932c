/*
 * Carries a request to apply stakeholder sign-off changes: the prescription service ids to act on
 * and an array of changed sign-off signatures.
 */
using Infrastructure.DataContract;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Prescription.Enum;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class ApplyStakeHolderChangesDataContract
    {
        [DataMember]
        public List<Guid> PrescriptionServiceUniqueIds { get; set; }

        [DataMember]
        public PrescriptionServiceSignatureChangedDataContract[] SignOffs { get; set; }
    }
}
