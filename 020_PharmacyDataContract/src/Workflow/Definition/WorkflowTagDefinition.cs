namespace Pharmacy.DataContract.Workflow.Definition
{
    using Infrastructure.DataContract.Workflow;

    /// <summary>
    /// List of all tag definition, avoid to copy/past the string
    /// It is good practice to share these tags between all chained workflow
    /// </summary>
    public static class WorkflowTagDefinition
    {
        /*
         * EMPTY BATCH TAGS
         */

        /// <summary>
        /// Tag that define number of workflow completed in an empty batch scenario.
        /// </summary>
        public static readonly TagDefinition EmptyBatchCompletedCount = new TagDefinition
                                                                                  {
                                                                                      Index = 0,
                                                                                      Name = "CompletedCount"
                                                                                  };

        /// <summary>
        /// Tag that define number of workflow still in the batch in an empty batch scenario.
        /// </summary>
        public static readonly TagDefinition EmptyBatchStillInBatchCount = new TagDefinition
        {
            Index = 1,
            Name = "StillInBatchCount"
        };

        /// <summary>
        /// Tag that define the initial number of workflow in an empty batch scenario.
        /// </summary>
        public static readonly TagDefinition EmptyBatchInitialCount = new TagDefinition
                                                                     {
                                                                         Index = 2,
                                                                         Name = "InitialCount"
                                                                     };

        /// <summary>
        /// Tag that define number of workflow started in an empty batch scenario.
        /// </summary>
        public static readonly TagDefinition EmptyBatchStartedCount = new TagDefinition
                                                                          {
                                                                              Index = 3,
                                                                              Name = "StartedCount"
                                                                          };

        /// <summary>
        /// Tag that define number of workflow that need user input in an empty batch scenario.
        /// </summary>
        public static readonly TagDefinition EmptyBatchNeedsUserInputCount = new TagDefinition
        {
            Index = 4,
            Name = "NeedsUserInput"
        };

        /// <summary>
        /// Tag that define number of workflow that failed in an empty batch scenario.
        /// </summary>
        public static readonly TagDefinition EmptyBatchFailedCount = new TagDefinition
                                                                            {
                                                                                Index = 5,
                                                                                Name = "FailedCount"
                                                                            };

        /*
         * DISPENSE TAGS
         */
        /// <summary>
        /// Tag that define a prescription RxNumber for a dispense.
        /// </summary>
        public static readonly TagDefinition RxNumber = new TagDefinition
                                                                     {
                                                                         Index = 0,
                                                                         Name = "PrescriptionRxNumber"
                                                                     };

        /// <summary>
        /// Tag that define dispensed quantity during a dispense of a given prescription
        /// </summary>
        public static readonly TagDefinition DispensedQuantity = new TagDefinition
                                                                     {
                                                                         Index = 1,
                                                                         Name = "DispensedQuantity"
                                                                     };

        /// <summary>
        /// Tag that define the product name used for the given prescription
        /// </summary>
        public static readonly TagDefinition ProductName = new TagDefinition
                                                                     {
                                                                         Index = 2,
                                                                         Name = "ProductName"
                                                                     };

        /// <summary>
        /// Tag that define the medication strength of the dispensled product.
        /// </summary>
        public static readonly TagDefinition MedicationStrength = new TagDefinition
                                                                     {
                                                                         Index = 3,
                                                                         Name = "MedicationStrength"
                                                                     };

        /// <summary>
        /// Tag that define the medication form of the dispensled product.
        /// </summary>
        public static readonly TagDefinition MedicationForm = new TagDefinition
                                                                      {
                                                                          Index = 4,
                                                                          Name = "MedicationForm"
                                                                      };

        /// <summary>
        /// Tag that define a prescription TxNumber for a dispense.
        /// </summary>
        public static readonly TagDefinition TxNumber = new TagDefinition
                                                                    {
                                                                        Index = 5,
                                                                        Name = "PrescriptionTxNumber"
                                                                    };

        /*
         * CREATE PRESCRIPTION TAGS
         */

        /// <summary>
        /// Tag that define a prescription RxNumber for a create prescription scenario.
        /// </summary>
        public static readonly TagDefinition PrintSheetRxNumber = new TagDefinition
                                                                     {
                                                                         Index = 0,
                                                                         Name = "RxNumber"
                                                                     };

        /// <summary>
        /// Tag that define a prescription attribute
        /// </summary>
        public static readonly TagDefinition CreatePrescriptionAttribute = new TagDefinition
        {
            Index = 6,
            Name = "Attribute"
        };

        /// <summary>
        /// Tag that define a patient unique id
        /// </summary>
        public static readonly TagDefinition CreatePrescriptionPatientUniqueId = new TagDefinition
        {
            Index = 7,
            Name = "PatientUniqueId"
        };

        /*
         * MANGE BALANCE OWNING TAGS
         */

        public static readonly TagDefinition ManageBalanceOwingPatientUniqueId = new TagDefinition
        {
            Index = 1,
            Name = "PatientUniqueId"
        };

        /*
         * SEND TO PACKAGING DISPENSER TAGS
         */

        public static readonly TagDefinition SendToPackagingDispenserRxInvalide = new TagDefinition
        {
            Index = 0,
            Name = "InvalidRxNumberParameter"
        };

        /*
         * GET BALANCE BY PATIENT
         */
        public static readonly TagDefinition PatientUniqueId = new TagDefinition
        {
            Index = 6,
            Name = "PatientUniqueId"
        };

        /*
         * PRINTING WITHOUT CONSULTATION
         */

        public static readonly TagDefinition PrintingDoNotSetActiveWorkflowContext = new TagDefinition
        {
            Index = 0,
            Name = "DoNotSetActiveWorkflowContext"
        };

        /*
         * UPDATE PROFESSIONAL SERVICE
         */
        public static readonly TagDefinition UpdateProfessionalServiceNumber = new TagDefinition
        {
            Index = 0,
            Name = "ProfessionalServiceNumberParam"
        };

        /*
         * NOTE MANAGEMENT
         */
        public static readonly TagDefinition GroupInfo = new TagDefinition
        {
            Index = 0,
            Name = "GroupInfo"
        };

        /// <summary>
        /// Index is only unique within one tag group, so NoteModuleType shares Index 1 with
        /// DispensedQuantity and ManageBalanceOwingPatientUniqueId. Only one group should be added
        /// to a given workflow's TagCollection, or two tags will land on the same index. Both note
        /// tags belong to the note workflows and should be added together.
        /// </summary>
        public static readonly TagDefinition NoteModuleType = new TagDefinition
        {
            Index = 1,
            Name = "NoteModuleType"
        };
    }
}
