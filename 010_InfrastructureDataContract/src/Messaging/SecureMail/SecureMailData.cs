/*
 * Pairs a patient with a set of prescriptions and gives them value comparison and deep copying.
 * Clone creates an empty instance and calls CopyTo, which calls CopyFrom on that target. CopyFrom
 * clones each part, or leaves it null when the source part is null.
 */
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Messaging.SecureMail
{
    [DataContract]
    public class SecureMailData : ICloneable
    {
        [DataMember]
        public SecureMailPatient SecureMailPatient { get; set; }

        [DataMember]
        public SecureMailPrescriptions SecureMailPrescriptions { get; set; }

        /// <summary>
        /// Two nulls are equal and a single null is not. Otherwise the patient and the
        /// prescriptions must both compare equal through their own CompareInstance.
        /// </summary>
        public static bool CompareInstance(SecureMailData a, SecureMailData b)
        {
            if ((a == null) && (b == null))
                return true;
            if ((a == null) || (b == null))
                return false;

            var resultPatient = SecureMailPatient.CompareInstance(a.SecureMailPatient, b.SecureMailPatient);

            var resultPrescriptions = SecureMailPrescriptions.CompareInstance(a.SecureMailPrescriptions, b.SecureMailPrescriptions);

            return resultPatient && resultPrescriptions;
        }

        protected void CopyFrom(SecureMailData secureMailData)
        {
            // A null source clears both parts instead of throwing.
            SecureMailPatient = secureMailData == null || secureMailData.SecureMailPatient == null ? null : (SecureMailPatient)secureMailData.SecureMailPatient.Clone();
            SecureMailPrescriptions = secureMailData == null || secureMailData.SecureMailPrescriptions == null ? null : (SecureMailPrescriptions)secureMailData.SecureMailPrescriptions.Clone();
        }

        protected void CopyTo(SecureMailData secureMailData)
        {
            secureMailData.CopyFrom(this);
        }

        public object Clone()
        {
            var secureMailData = new SecureMailData();
            CopyTo(secureMailData);
            return secureMailData;
        }
    }
}
