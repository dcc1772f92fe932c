using Infrastructure.DataContract.Attributes;
using InventoryProductTypeRes = Infrastructure.DataContract.Resources.CDM.Enum.InventoryProductType;

namespace Infrastructure.DataContract.CDM.Enum
{
     /// <summary>
    /// Index used for reorder criteria
    /// </summary>
    [EnumResource(typeof(InventoryProductTypeRes))]
    public enum InventoryProductType
    {
        /// <summary>
        /// Regular product inventory
        /// </summary>
        Regular,

        /// <summary>
        /// High velocity product inventory
        /// </summary>
        HighVelocity
    }
}
