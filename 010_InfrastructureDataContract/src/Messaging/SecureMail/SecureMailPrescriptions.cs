/*
 * Wraps the list of prescriptions sent as the prescriptions JSON part, with order-independent
 * comparison and a deep clone of each prescription.
 */
namespace Infrastructure.DataContract.Messaging.SecureMail
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using Newtonsoft.Json;

    [DataContract]
    public class SecureMailPrescriptions : ISecureMailMimePart, ICloneable
    {
        /// <summary>
        /// Starts with an empty list, so two newly built instances compare equal.
        /// </summary>
        public SecureMailPrescriptions()
        {
            Prescriptions = new List<SecureMailPrescription>();
        }

        [DataMember]
        [JsonProperty(PropertyName = "prescriptions")]
        public List<SecureMailPrescription> Prescriptions { get; set; }

        public string ClassName
        {
            get { return "Prescriptions"; }
        }

        public static bool CompareInstance(SecureMailPrescriptions a, SecureMailPrescriptions b)
        {
            if ((a == null) && (b == null))
                return true;
            if ((a == null) || (b == null))
                return false;

            // A null list on either side gives false, even when both lists are null.
            if (a.Prescriptions == null || b.Prescriptions == null || a.Prescriptions.Count != b.Prescriptions.Count)
                return false;

            return a.Prescriptions.All(itemA => b.Prescriptions.Any(itemB => SecureMailPrescription.CompareInstance(itemA, itemB)));
        }

        public object Clone()
        {
            // A null list stays null in the clone; otherwise each prescription is cloned into a
            // new list.
            List<SecureMailPrescription> cloneList = null;
            if (this.Prescriptions != null)
            {
                cloneList = this.Prescriptions.Select(secureMailPrescription => (SecureMailPrescription)secureMailPrescription.Clone()).ToList();
            }

            return new SecureMailPrescriptions { Prescriptions = cloneList };
        }
    }
}
