using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Pharmacy.DataContract.Prescription.Enum;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// A signature on one step of a balance owing delivery: its state, who signed and when.
    /// </summary>
    [DataContract]
    public class SignatureDataContract : DataContractBase, ICloneable
    {
        #region Properties

        [DataMember]
        public SignatureState State { get; set; }

        [DataMember]
        public Guid UserUniqueId { get; set; }

        [DataMember]
        public string UserFullName { get; set; }

        [DataMember]
        public Guid SupervisorUniqueId { get; set; }

        [DataMember]
        public string SupervisorFullName { get; set; }

        /// <summary>
        /// UTC date of the signature; null while not signed.
        /// </summary>
        [DataMember]
        public DateTime? Date { get; set; }

        #endregion

        #region ICloneable members

        public object Clone()
        {
            return MemberwiseClone();
        }

        #endregion
    }
}
