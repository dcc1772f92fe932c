/*
 * Blood groups linked through EnumResource to its resource type. Undefined 0 and Unknown 9 are
 * separate members, and the eight groups take 1 to 8, with the positive groups first.
 */
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.Patient;

namespace Pharmacy.DataContract.Patient
{
    [EnumResource(typeof(Ressource.Patient.BloodGroupType))]
    public enum BloodGroupType
    {
        Undefined = 0,
        Aplus = 1,      //A+
        Bplus = 2,      //B+
        ABplus = 3,     //AB+
        Oplus = 4,      //O+
        Aminus = 5,     //A-
        Bminus = 6,     //B-
        ABminus = 7,    //AB-
        Ominus = 8,     //O-
        Unknown = 9
    }
}
