using System.Linq;
using Pharmacy.DataContract.Common;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Patient
{
    /// <summary>
    /// Tracks one card capture session through its status. The notification type is fixed.
    /// </summary>
    [DataContract]
    public class ManagePaymentCardNotificationDataContract : PharmacyNotificationDataContract
    {
        [DataMember]
        public override PharmacyNotificationType PharmacyNotificationType 
        {
            get
            {
                return PharmacyNotificationType.ManagePaymentCard;
            }
        }

        /// <summary>
        /// The store payment card reference used to identify
        /// this particular transaction
        /// </summary>
        [DataMember]
        public string StorePaymentCardReference { get; set; }

        /// <summary>
        /// The Global Payments capture session identifier received 
        /// by pharmacylink from Global Payment once the
        /// payment page capture has been rendered in the 
        /// patient's browser. This value will be send 
        /// back to Global Payments when we paass tokenizationdata
        /// to reference the card captured during that capture session
        /// </summary>
        [DataMember]
        public string CaptureSessionId { get; set; }

        /// <summary>
        /// The Url provided by Global Payments. This is the
        /// url the user has been prompt to navigate to
        /// enter its card information.
        /// </summary>
        [DataMember]
        public string Url { get; set; }

        /// <summary>
        /// ErrorMessage and PatientPaymentCard are meant to be read together with this status.
        /// </summary>
        [DataMember]
        public ManagePaymentCardNotificationStatus Status { get; set; }

        [DataMember]
        public string ErrorMessage { get; set; }

        [DataMember]
        public PatientPaymentCardDataContract PatientPaymentCard { get; set; }
    }
}
