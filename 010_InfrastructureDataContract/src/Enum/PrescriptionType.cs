/*
 * Prescription kinds numbered 0 to 4, tagged with the PrescriptionTypeRes resource class; Regular
 * is 0, the default.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    //Ce ne pointe pas sur PrescriptionType!!!
    [EnumResource(typeof(PrescriptionTypeRes))]
    public enum PrescriptionType
    {
        Regular = 0,
        Compound = 1,
        OverTheCounter = 2,
        AdministrativeRx = 3,
        ClinicalService = 4
    }
}
