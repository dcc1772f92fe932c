/*
 * Adds a packaging format selection to the dispenser request parameters.
 */
using Infrastructure.DataContract.Enum;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Dispenser
{
    [DataContractAttribute]
    public class SynMedRequestParamDataContract : DispenserRequestParamDataContract
    {
        /// <summary>
        /// This uses the same enum type as SynMedInputDataContract.FormatType.
        /// </summary>
        [DataMemberAttribute]
        public SupportedSynMedPackagingType FormatType { get; set; }
    }
}
