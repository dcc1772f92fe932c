using Infrastructure.DataContract.Attributes;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Stored as a short. Values 0 to 20 are contiguous.
    /// </summary>
    [EnumResource(typeof (Infrastructure.DataContract.Resources.Enum.StandardProfessionalType))]
    public enum StandardProfessionalType : short
    {
        Pharmacist = 0,
        Doctor = 1,
        Optometrist = 2,
        Midwife = 3,
        Veterinarian = 4,
        Dentist = 5,
        SuperNurse = 6,
        Podiatrist = 7,
        InternDoctor = 8,
        PharmacyTechnician = 9,
        Nurse = 10,
        Psychologist = 11,
        PharmacyIntern = 12,
        PharmacyStaff = 13,
        Chiropodist = 14,
        Audiologist = 15,
        Dietician = 16,
        DentalHygienist = 17,
        Naturopath = 18,
        NurseStudent = 19,
        RespiratoryTherapist = 20,
        /// <summary>
        /// Other is set apart at 999 so new types can still be added after 20.
        /// </summary>
        Other = 999
    }
}
