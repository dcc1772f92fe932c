/*
 * Substance administration reasons with resource text; every member has an explicit value, and
 * they run without gaps from 0 to 33.
 */
using Infrastructure.DataContract.Attributes;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof (Infrastructure.DataContract.Resources.Enum.SubstanceAdministrationReason))]
    public enum SubstanceAdministrationReason
    {
        /// <summary>
        /// This member is 0, so an unset field reads as this reason rather than as no reason.
        /// </summary>
        UpcomingAppointmentPhysician = 0,
        LossAttendingPhysician = 1,
        ConsiderPatientWeight = 2,
        ReduceSideEfftects = 3,
        PreventOrganFailure = 4,
        TakeIntoAccountKidneyFunctionsHepatitis = 5,
        ImproveTolerance = 6,
        ManageDrugInteraction = 7,
        EnsureReachTherapeuticTarget = 8,
        RectifyDosageError = 9,
        SupplyDisruption = 10,
        TravelerDiarrhea = 11,
        MalariaProphylaxis = 12,
        VitaminFolicAcidSupplementDuringPerinatalPeriod = 13,
        NauseaVomitingPregnancy = 14,
        SmokingCessation = 15,
        EmergencyOralContraception = 16,
        HormonalContraceptionAfterConsultationEOC = 17,
        Pediculosis = 18,
        AntibioticProphylaxisValveProsthesisPatients = 19,
        ProphylacticCytoprotectiveAtriskPatients = 20,
        ProphylaxisAcuteMountainSickness = 21,
        AllergicRhinitis = 22,
        HerpesLabialis = 23,
        MinorAcne = 24,
        YeastVaginitis = 25,
        DiaperRash = 26,
        AtopicDermatitisCorticosteroid = 27,
        AllergicConjunctivitis = 28,
        ConsecutiveThrushInhalingCorticosteroid = 29,
        MouthUlcers = 30,
        PrimaryDysmenorrhea = 31,
        Hemorrhoids = 32,
        /// <summary>
        /// This is the highest value, so the next free number is 34.
        /// </summary>
        UrinaryTractInfectionWomen = 33
    }
}
