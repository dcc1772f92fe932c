/*
 * Carries nullable choices to refresh a prescription's product and sig, wrapped in a context
 * options object.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class PrescriptionRefreshOptions
    {
        [DataMember]
        public bool? RefreshProduct { get; set; }

        [DataMember]
        public bool? RefreshSig { get; set; }
    }

    [DataContract]
    public class PrescriptionContextRefreshOptions
    {
        /// <summary>
        /// Constructing in code gives a non-null RefreshOptions. DataContractSerializer skips
        /// constructors, so a message lacking it yields null.
        /// </summary>
        public PrescriptionContextRefreshOptions()
        {
            RefreshOptions = new PrescriptionRefreshOptions();
        }

        [DataMember]
        public PrescriptionRefreshOptions RefreshOptions { get; set; }
    }
}
