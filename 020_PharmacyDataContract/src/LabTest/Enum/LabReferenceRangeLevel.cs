/*
 * Level at which a lab reference range applies: Pharmacy 0, Patient 1 or Result 2. It is linked
 * through EnumResource to its resource type, with the naming-style warning suppressed.
 */
using System.Diagnostics.CodeAnalysis;
using Infrastructure.Common;
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.LabTest.Enum;

namespace Pharmacy.DataContract.LabTest.Enum
{
    [EnumResource(typeof(Ressource.LabTest.Enum.LabReferenceRangeLevel))]
    [SuppressMessage("Usage", "IDE1006:Naming Styles", Justification = "Used by a View.")]
    public enum LabReferenceRangeLevel
    {
        Pharmacy = 0,
        Patient = 1,
        Result = 2
    }
}
