/*
 * Professional types stored as a short, with resource text. Pharmacist = 0 is the default, values
 * 0 to 59 are contiguous, and Other sits apart at 999.
 */
using Infrastructure.DataContract.Attributes;

namespace Infrastructure.DataContract.Enum
{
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
        /// Other is declared among the low members but has the value 999, so sorting by value
        /// places it last. Its explicit value makes its place in the source irrelevant.
        /// </summary>
        Other = 999,
        /// <summary>
        /// From 21, the Alberta members alternate a type with its DiscontinuedPractice form up to
        /// 34; for example, AlbertaDentist is 23 and AlbertaDentistDiscontinuedPractice is 24.
        /// </summary>
        AlbertaDentalHygienist = 21,
        AlbertaDentalHygienistDiscontinuedPractice = 22,
        AlbertaDentist = 23,
        AlbertaDentistDiscontinuedPractice = 24,
        AlbertaMedicalDoctor = 25,
        AlbertaMedicalDoctorDiscontinuedPractice = 26,
        AlbertaNurse = 27,
        AlbertaNurseDiscontinuedPractice = 28,
        AlbertaOptometrist = 29,
        AlbertaOptometristDiscontinuedPractice = 30,
        AlbertaPharmacist = 31,
        AlbertaPharmacistDiscontinuedPractice = 32,
        AlbertaPodiatrist = 33,
        AlbertaPodiatristDiscontinuedPractice = 34,
        AlbertaPractitionerAssistant = 35,
        DentalHygienistDiscontinuedPractice = 36,
        DentistDiscontinuedPractice = 37,
        MedicalDoctorDiscontinuedPractice = 38,
        MultiSpecialistAvailableAcrossTheCountry = 39,
        MultiSpecialistOutsideOfAlberta = 40,
        NurseDiscontinuedPractice = 41,
        OptometristDiscontinuedPractice = 42,
        /// <summary>
        /// The OutsideAlberta members take 43 to 50 in a row.
        /// </summary>
        OutsideAlbertaDentalHygienist = 43,
        OutsideAlbertaDentist = 44,
        OutsideAlbertaMedicalDoctor = 45,
        OutsideAlbertaNurse = 46,
        OutsideAlbertaOptometrist = 47,
        OutsideAlbertaPharmacist = 48,
        OutsideAlbertaPodiatrist = 49,
        OutsideAlbertaPractitionerAssistant = 50,
        PharmacistDiscontinuedPractice = 51,
        PodiatristDiscontinuedPractice = 52,
        PractitionerAssistantDiscontinuedPractice = 53,

        Unspecified = 54,

        Intern = 55,

        InterneInFirstYear = 56,

        Practicant = 57,

        OtherOrInconsistentWithDomain = 58,

        /// <summary>
        /// DO = 59 is the highest value below Other, so the next free number is 60.
        /// </summary>
        DO = 59
    }
}
