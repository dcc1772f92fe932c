/*
 * Numbers the groups that button commands fall under, and its attribute ties it to the resource
 * class of the same name. Values run without gaps from None (0) to AIPCommandGroup (44).
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Common;

namespace Infrastructure.DataContract.Common
{
    [EnumResource(typeof(Resources.Common.ButtonCommandGroup))]
    public enum ButtonCommandGroup
    {
        /// <summary>
        /// Ne pas utilisé. Requis par l'enum resource.
        /// </summary>
        None = 0,
        /// <summary>
        /// None is 0, so default(ButtonCommandGroup) is None, and PatientFile starts the named
        /// groups at 1.
        /// </summary>
        PatientFile = 1,
        Add = 2,
        CreateRx = 3,
        RxManagement = 4,
        Refill = 5,
        PatientPortal = 6,
        Ehr = 7,
        AdministrativeService = 8,
        ClinicalService = 9,
        PrintPatient = 10,
        PrintReceipts = 11,
        PrintPharmacist = 12,
        PrintThirdParty = 13,
        Agenda = 14,
        Messages = 15,
        PendingTransactions = 16,
        Attach = 17,
        TherapeuticAdvisorRx = 18,
        TherapeuticAdvisorPatient = 19,
        /// <summary>
        /// Transfer has two adjacent groups, TransferAdd (20) and TransferDelete (21), rather than
        /// a single Transfer group.
        /// </summary>
        TransferAdd = 20,
        TransferDelete = 21,
        AutomaticDispensersTransactions = 22,
        Others = 23,
        Incident = 24,
        TaskItem = 25,
        LabTest = 26,
        Vaccination = 27,
        CarePlanNote = 28,
        Notification = 29,
        VirtualVisit = 30,
        TimeSlots = 31,
        Fax = 32,
        WorkOrder = 33,
        /// <summary>
        /// Groups of the hard-coded ribbon collection.
        /// </summary>
        ClinicalForm = 34,
        TraditionalForm = 35,
        Report = 36,
        Medication = 37,
        Multiprescription = 38,
        Chemo = 39,
        MyDirectory = 40,
        Child = 41,
        /// <summary>
        /// PUSH_NOTIFICATION (42) is a separate member from Notification (29), so the two are
        /// distinct values.
        /// </summary>
        PUSH_NOTIFICATION = 42,
        Credential = 43,
        /// <summary>
        /// Caption of the ribbon's patient portal group while the PatientPortal service is off.
        /// </summary>
        AIPCommandGroup = 44
    }
}
