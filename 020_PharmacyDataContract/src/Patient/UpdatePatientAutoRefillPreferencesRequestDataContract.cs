/*
 * Serializable request that updates one patient's auto-refill preferences: payment card, prepay
 * mode, maximum payment amount and delivery route type. AutoRefillPaymentOptionsSpecified sits
 * beside the payment values, and AutoRefillDeliveryRouteTypeSpecified beside the route type. Each
 * flag is separate from whether the matching nullable value is null.
 */
using System;
using System.Runtime.Serialization;
using Pharmacy.DataContract.AR.Enum;
using Pharmacy.DataContract.TaskItem;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class UpdatePatientAutoRefillPreferencesRequestDataContract
    {
        /// <summary>
        /// DataContractSerializer does not run this constructor when it deserializes, but the bool
        /// flags default to false either way.
        /// </summary>
        public UpdatePatientAutoRefillPreferencesRequestDataContract(Guid patientUniqueId)
        {
            PatientUniqueId = patientUniqueId;
            AutoRefillPaymentOptionsSpecified = false;
            AutoRefillDeliveryRouteTypeSpecified = false;
        }

        [DataMember]
        public Guid PatientUniqueId { get; set; }

        [DataMember]
        public PatientPaymentCardDataContract PatientPaymentCard { get; set; }

        [DataMember]
        public ARPrePayMode? AutoRefillPrePayMode { get; set; }

        [DataMember]
        public decimal? AutoRefillMaxPaymentAmount { get; set; }

        [DataMember]
        public bool AutoRefillPaymentOptionsSpecified { get; set; }

        [DataMember]
        public DeliveryRouteType? AutoRefillDeliveryRouteType { get; set; }

        [DataMember]
        public bool AutoRefillDeliveryRouteTypeSpecified { get; set; }
    }
}
