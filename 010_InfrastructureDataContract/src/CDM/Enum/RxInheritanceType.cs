using Infrastructure.DataContract.Attributes;
using RxInheritanceTypeRes = Infrastructure.DataContract.Resources.Enum.RxInheritanceType;

namespace Infrastructure.DataContract.CDM.Enum
{
     /// <summary>
    /// Inheritance type Item Related
    /// </summary>
    [EnumResource(typeof(RxInheritanceTypeRes))]
    public enum RxInheritanceType : short
    {
        /// <summary>
        /// Always inherit from the first items to the new items
        /// </summary>
        Always,

        /// <summary>
        /// Never inherit from the first items to the new items
        /// </summary>
        Never,

        /// <summary>
        /// Prompt the pharmacist to decide
        /// </summary>
        Prompt
    }
}
