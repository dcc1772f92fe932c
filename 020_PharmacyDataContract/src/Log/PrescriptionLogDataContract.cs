/*
 * Two serializable contracts for a prescription activity log. The first is a row with a date and
 * counts of new, renewal, deferred, reference and OTC prescriptions. The second is a request
 * carrying only a date. Both dates carry UtcDateValidator. The row's display labels are read from
 * the PrescriptionLogDataContract resource class in the Ressource.Log namespace.
 */
using Infrastructure.DataContract.Validator;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Log
{
    [DataContract()]
    public class PrescriptionLogDataContract
    {
        /// <summary>
        /// With ResourceType set, each Display Name is looked up as a property of that resource
        /// class, so the names must match its keys.
        /// </summary>
        [DataMember]
        [Display(Name = "Date", ResourceType = typeof(Pharmacy.DataContract.Ressource.Log.PrescriptionLogDataContract))]
        [UtcDateValidator]
        public DateTime Date { get; set; }

        [DataMember]
        [Display(Name = "NewRxCount", ResourceType = typeof(Pharmacy.DataContract.Ressource.Log.PrescriptionLogDataContract))]
        public int NewRxCount { get; set; }

        [DataMember]
        [Display(Name = "RenewalRxCount", ResourceType = typeof(Pharmacy.DataContract.Ressource.Log.PrescriptionLogDataContract))]
        public int RenewalRxCount { get; set; }

        [DataMember]
        [Display(Name = "DeferredRxCount", ResourceType = typeof(Pharmacy.DataContract.Ressource.Log.PrescriptionLogDataContract))]
        public int DeferredRxCount { get; set; }

        [DataMember]
        [Display(Name = "ReferenceRxCount", ResourceType = typeof(Pharmacy.DataContract.Ressource.Log.PrescriptionLogDataContract))]
        public int ReferenceRxCount { get; set; }

        [DataMember]
        [Display(Name = "OtcCount", ResourceType = typeof(Pharmacy.DataContract.Ressource.Log.PrescriptionLogDataContract))]
        public int OtcCount { get; set; }
    }

    [DataContract()]
    public class PrescriptionLogRequestDataContract
    {
        /// <summary>
        /// Same UTC validator as the row's date, but without a display label.
        /// </summary>
        [DataMember]
        [UtcDateValidator]
        public DateTime Date { get; set; }
    }
}
