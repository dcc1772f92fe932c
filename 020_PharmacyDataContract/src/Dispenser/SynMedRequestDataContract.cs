/*
 * Extends the dispenser request with an electronic-MAR flag and an optional device file type.
 */
using Infrastructure.DataContract.CDM.Enum;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Dispenser
{
    [DataContractAttribute]
    public class SynMedRequestDataContract
        : DispenserRequestDataContract
    {
        [DataMemberAttribute]
        public bool IsElectronicMar { get; set; }
        /// <summary>
        /// Being nullable, an unset file type stays null rather than falling back to the enum's
        /// default value.
        /// </summary>
        [DataMemberAttribute]
        public DeviceFileType? DeviceFileType { get; set; }
    }
}
