/*
 * Numbers workflow steps by area: prescription steps in the hundreds, and professional service,
 * note and billing steps in the thousands. Completed is the highest value and Unknown is below
 * zero.
 */
namespace Infrastructure.DataContract.Workflow
{
    public enum WorkflowStep
    {
        Started = 0,

        // Prescription
        PrescriptionRequest_Started = 1*100,            // x00
        PrescriptionRequest_Completed = 1*100+9,        // x09
        CreatePrescription_Started = 1*100+10,          // x10
        UpdatePrescription_Started = 1*100+20,          // x20
        DeletePrescriptionService_Started = 1*100+30,   // x30
        DeletePrescription_Started = 1*100+40,          // x40
        /// <summary>
        /// 2*100+30 is 230, so it does not collide with DeletePrescriptionService_Started at 130,
        /// even though both carry the x30 note.
        /// </summary>
        UpdatePrescriptionService_Started = 2*100+30,   // x30
        RestoreOriginalPrescription_Started = 2*100+50, // x50

        // Professional Service
        RemoveProfessionalService_Started = 5*1000+10,
        SaveProfessionalService_Started = 5*1000+20,

        // Note
        SaveNote_Started = 11*1000,

        // Billing
        SendClaim_Started        = 13*1000+00,
        ReversalClaim_Started    = 13*1000+10,

        /// <summary>
        /// short.MaxValue is 32767, so every step fits in a short even though the enum's underlying
        /// type is int.
        /// </summary>
        Completed                       = short.MaxValue,
        // No step reached yet
        Unknown = -1,
    }
}
