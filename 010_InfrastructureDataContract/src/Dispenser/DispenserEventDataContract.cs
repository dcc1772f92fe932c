using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Dispenser.Enum;

namespace Infrastructure.DataContract.Dispenser
{
    /// <summary>
    /// A fill event reported by a dispensing machine for one refill of a prescription.
    /// </summary>
    [DataContract]
    public class DispenserEventDataContract
    {
        /// <summary>
        /// This the RxId of the first fill requested 
        /// </summary>
        [DataMember]
        public string RxId { get; set; }

        /// <summary>
        /// The Prescription Number
        /// </summary>
        [DataMember]
        public string RxNumber { get; set; }

        /// <summary>
        /// The Refill Number
        /// </summary>
        [DataMember]
        public int RefillNumber { get; set; }

        /// <summary>
        /// The Patient title
        /// </summary>
        [DataMember]
        public string PatientTitle { get; set; }

        /// <summary>
        /// The Patient First name
        /// </summary>
        [DataMember]
        public string PatientFirstName { get; set; }

        /// <summary>
        /// The Patient last name
        /// </summary>
        [DataMember]
        public string PatientLastName { get; set; }


        /// <summary>
        /// The PatientMiddleInitial
        /// </summary>
        [DataMember]
        public string PatientMiddleInitial { get; set; }

        /// <summary>
        /// State
        /// </summary>
        [DataMember]
        public DispenserFillEventStatus State { get; set; }

        /// <summary>
        /// The error code if the this is an error fill
        /// </summary>
        [DataMember]
        public string ErrorCode{ get; set; }
        /// <summary>
        ///The dispenser where the vials came from
        /// </summary>
        [DataMember]
        public string DeviceName { get; set; }


        /// <summary>
        /// Plain text supplied with the event; the shown code puts no rule on it.
        /// </summary>
        [DataMember]
        public string Replenisher { get; set; }

        /// <summary>
        /// The pickup location for the vial
        /// </summary>
        [DataMember]
        public string DropOffLocation { get; set; }

        /// <summary>
        /// The lot number for the vial
        /// </summary>
        [DataMember]
        public string LotNumber { get; set; }

        /// <summary>
        /// The lot expiration date
        /// </summary>
        [DataMember]
        public string LotExpirationDate { get; set; }

        /// <summary>
        /// The number of vials in the request
        /// </summary>
        [DataMember]
        public int VialCount { set; get; }


        /// <summary>
        /// Free-form activity text; the shown code gives its values no structure.
        /// </summary>
        [DataMember]
        public string Activity { set; get; }

        /// <summary>
        /// Dispensing machine cell location Information
        /// </summary>
        [DataMember]
        public string CellLocation { get; set; }

        /// <summary>
        /// Dispensing Machine Cell Setup Information
        /// </summary>
        [DataMember]
        public DateTime CellSetupDate { get; set; }
    }
}
