/*
 * Serum creatinine units linked through EnumResource to its resource type, with the naming-style
 * warning suppressed. McMolPerL is 0 and therefore the default, and Unknown is last at 2.
 */
using System.Diagnostics.CodeAnalysis;
using Infrastructure.Common;
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.Patient;

namespace Pharmacy.DataContract.Patient
{
    [EnumResource(typeof(Ressource.Patient.SerumCreatinineUnitType))]
    [SuppressMessage("Usage", "IDE1006:Naming Styles", Justification = "Used by a View.")]
    public enum SerumCreatinineUnitType
    {
        McMolPerL = 0,
        MgPer100Ml = 1,
        Unknown = 2
    }
}
