/*
 * A three-way compliance pack choice whose display text comes from the resource type named in the
 * attribute.
 */
using Infrastructure.DataContract.Attributes;
using Pharmacy.Presentation.Module.Prescription.Resources.Enums;

namespace Pharmacy.Presentation.Module.Prescription.Enums
{
    [EnumResource(typeof(Resources.Enums.PrescriptionInclusion))]
    public enum PrescriptionInclusion
    {
        None,
        IncludeCompliancePack,
        ExcludeCompliancePack
    }
}
