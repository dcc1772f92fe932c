/*
 * Two request kinds built on TorsaTroNewRequestCommonDataContract. One is an unsubscribe with an
 * optional deactivation reason. The other is a refill carrying a delivery choice and address, a
 * release date, a phone number and the prescriptions asked for.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.TorsaTro.Enum;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroNewRequestUnsubscribeDataContract : TorsaTroNewRequestCommonDataContract
    {
        /// <summary>
        /// Nullable, so an unsubscribe can arrive with no reason given.
        /// </summary>
        [DataMember]
        public TorsaTroDeactivationReason? UnsubscribeReason { get; set; }
    }

    [DataContract]
    public class TorsaTroNewRequestRefillDataContract : TorsaTroNewRequestCommonDataContract
    {        
        /// <summary>
        /// The contract does not tie DeliveryInfo to this flag, so DeliveryInfo can be set or null
        /// whatever the flag says.
        /// </summary>
        [DataMember]        
        public bool Delivery { get; set; }

        [DataMember]        
        public TorsaTroDeliveryDataContract DeliveryInfo { get; set; }

        [DataMember]        
        public System.DateTime ReleaseDate { get; set; }

        [DataMember]        
        public string PhoneNumber { get; set; }

        [DataMember]
        public List<TorsaTroNewRequestPrescriptionDataContract> Prescriptions { get; set; }
    }
}
