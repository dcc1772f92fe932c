/*
 * Transaction operation codes: claim operations are 1 and 3, DIS operations start at 100, and
 * BalanceOwing is 1000.
 */
namespace Pharmacy.DataContract.Transaction.Enum
{
    public enum TransactionOperation
    {
        None,
        ClaimPrescriptionService,
        FailedClaimPrescriptionService = 3,
        /// <summary>
        /// Each member that follows counts up by one from 100, so inserting a member here shifts
        /// every later value up to DisRecordProfessionalService at 126.
        /// </summary>
        DisPatientAdd = 100,
        DisPatientUpdate,
        DisRecordAllergyIntolerance,
        DisPatientMerge,
        DisPatientUnmerge,
        DisRecordDispense,
        DisUndoRecordDispense,
        DisDispenseReversal,
        DisDispensePickup,
        DisUndoDispensePickup,
        DisRecordOtherMedication,
        DisUndoRecordOtherMedication,
        DisUpdateOtherMedication,
        DisSuspendPrescription,
        DisResumePrescription,
        DisAbortPrescription,
        DisUndoAbortPrescription,
        DisRecordMedicalCondition,
        DisRecordSupplyEventWs,
        DisRecordAdverseReaction,
        DisTransferAssignedDispense,
        DisUpdateAdverseReaction,
        DisUpdateAllergyIntolerance,
        DisAddPatientNote,
        DisDeprecatePatientNote,
        DisUpdateMedicalCondition,
        DisRecordProfessionalService,
        /// <summary>
        /// The explicit 128 leaves 127 unused; values from here count up to DisUndoTransferOut at
        /// 148 and DisRetractImmunization at 152.
        /// </summary>
        DisUndoRecordAdverseReaction = 128,
        DisActivatePrescription,
        DisPersonNullified,
        DisRecordBasicObservation,
        DisUndoRecordBasicObservation,
        DisRefusalRecordProfessionalService,
        DisAddNote,
        DisUndoAddNote,
        DisRetractPrescription,
        DisRevokePrescription,
        DisRefusalToDispense,
        DisReviseAssignedDispense,
        DisModifyRefusalToFill,
        DisUndoRefusalToFill,
        DisUndoRecordProfessionalService,
        DisUndoAddPatientNote,
        DisUndoDeprecatePatientNote,
        DisUndoMedicalCondition,
        DisUndoAllergyIntolerance,
        DisUndoRevokePrescription,
        DisUndoTransferOut,
        DisRetractPrescriptionOE,

        //IMMUNIZATION
        DisRecordImmunization,
        DisUpdateImmunization,
        DisRetractImmunization,

        /// <summary>
        /// These aliases share values with existing members, so converting 100 or 148 to a name may
        /// yield either name. A range test from First to Last covers 100 to 148, which leaves
        /// DisRetractPrescriptionOE at 149 and the immunization members at 150 to 152 outside it.
        /// </summary>
        FirstDisOperation = DisPatientAdd,
        LastDisOperation = DisUndoTransferOut,

        BalanceOwing = 1000
    }
}
