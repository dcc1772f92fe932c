/*
 * Holds the NMS external-module context of a prescription, created non-null when the object is
 * built in code.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class RxExternalModuleDataContext
    {
        [DataMember]
        public RxExternalModuleNmsDataContext ExternalModuleNms
        {
            get; set;
        }

        /// <summary>
        /// DataContractSerializer does not run constructors when it deserializes, so this default
        /// applies only to instances created with new; a deserialized instance holds whatever the
        /// payload gave, possibly null.
        /// </summary>
        public RxExternalModuleDataContext()
        {
            ExternalModuleNms = new RxExternalModuleNmsDataContext();
        }
    }
}
