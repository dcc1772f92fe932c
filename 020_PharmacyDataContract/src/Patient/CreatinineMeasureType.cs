/*
 * Creatinine measure kind, Serum 0 or Clearance 1, linked through EnumResource to its resource
 * type, with the naming-style warning suppressed.
 */
using System.Diagnostics.CodeAnalysis;
using Infrastructure.Common;
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.Patient;

namespace Pharmacy.DataContract.Patient
{
    [EnumResource(typeof(Ressource.Patient.CreatinineMeasureType))]
    [SuppressMessage("Usage", "IDE1006:Naming Styles", Justification = "Used by a View.")]
    public enum CreatinineMeasureType
    {
        Serum = 0,
        Clearance = 1
    }
}
