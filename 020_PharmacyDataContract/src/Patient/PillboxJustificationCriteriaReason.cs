/*
 * Pillbox justification reasons linked through EnumResource to
 * PillboxJustificationCriteriaReasonRes. The numbers run 0 to 14, with the prefixed groups
 * DangerClinic at 2 to 5, CogniProblem at 6 to 9 and Physical at 10 to 12. Other is 13,
 * UsePillboxOnHisOwn is 14, and Undefined is the default.
 */
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.Patient;

namespace Pharmacy.DataContract.Patient
{
    [EnumResource(typeof(PillboxJustificationCriteriaReasonRes))]
    public enum PillboxJustificationCriteriaReason
    {
        Undefined = 0,
        ComplicatedDosage = 1,
        DangerClinicGen = 2,
        DangerClinicAdd = 3,
        DangerClinicDep = 4,
        DangerClinicSui = 5,
        CogniProblemGen = 6,
        CogniProblemConf = 7,
        CogniProblemMem = 8,
        CogniProblemPsy = 9,
        PhysicalHandicapGen = 10,
        PhysicalDisorder = 11,
        PhysicalEyeTrouble = 12,
        Other = 13,
        UsePillboxOnHisOwn = 14
    }
}
