/*
 * Serializable summary of one scheduled prescription transaction: its Rx number, product name and
 * identifier, service date, status and service id, with length limits on the two product strings.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Validator;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class ScheduleTransactionPrescriptionInfo
    {
        /// <summary>
        /// ObjectValidator applies RxNumber's own validation rules to this nested value.
        /// </summary>
        [DataMember]
        [ObjectValidator]
        public RxNumber RxNumber { get; set; }

        [DataMember]
        [NullStringLengthValidator(250, false, true, MessageTemplate = "NullStringLengthValidator")]
        public string ProductName { get; set; }

        [DataMember]
        [NullStringLengthValidator(20, true, true, MessageTemplate = "NullStringLengthValidator")]
        public string ProductIdentifier { get; set; }

        [DataMember]
        public DateTime? ServiceDate { get; set; }

        /// <summary>
        /// ServiceStatus is a bare int, so nothing here limits which status values it may hold.
        /// </summary>
        [DataMember]
        public int ServiceStatus { get; set; }

        [DataMember]
        public Guid PrescriptionServiceUniqueId { get; set; }
    }
}
