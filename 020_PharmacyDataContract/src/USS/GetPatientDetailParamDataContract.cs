/*
 * Request contract that extends GetPatientParamDataContract, so it carries TargetId,
 * PatientUniqueId and SourcePharmacyName, and adds a boolean flag and an array of dispense
 * identifiers.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.DataContract.Transaction;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.USS
{
    [DataContract]
    public class GetPatientDetailParamDataContract : GetPatientParamDataContract
    {
        [DataMember]
        public bool RxOnly { get; set; }

        /// <summary>
        /// This is null unless a caller assigns an array.
        /// </summary>
        [DataMember]
        public Guid[] DispenseUniqueIds { get; set; }
    }
}
