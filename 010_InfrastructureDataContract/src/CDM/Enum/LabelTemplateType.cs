using Infrastructure.DataContract.Attributes;
using LabelTemplateTypeRes = Infrastructure.DataContract.Resources.Enum.LabelTemplateType;

namespace Infrastructure.DataContract.CDM.Enum
{
     /// <summary>
    /// Template type supported for label.
    /// </summary>
    [EnumResource(typeof(LabelTemplateTypeRes))]
    public enum LabelTemplateType
    {
        /// <summary>
        /// Thermal
        /// </summary>
        Thermal,

        /// <summary>
        /// Thermal is 0, so a default value means Thermal. Appending new members keeps the existing
        /// numbers stable.
        /// </summary>
        Laser,

        ThermalAlreza
    }
}
