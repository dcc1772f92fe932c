using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.Patient;

using System;

using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Workflow;

namespace Infrastructure.Workflow.Client.Argument
{
    /// <summary>
    /// CreatePrescriptionWorkflowArguments
    /// </summary>
    public class CreatePrescriptionWorkflowArguments
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CreatePrescriptionWorkflowArguments"/> class.
        /// </summary>
        public CreatePrescriptionWorkflowArguments()
        {
            // Defaults to true, so a caller that never sets this flag is treated as having its
            // import data already filled. Set it to false explicitly when that data still has to
            // be loaded.
            this.IsDisImportDataFilled = true;
        }

        /// <summary>
        /// Gets or sets the prescription creation identifier.
        /// </summary>
        /// <value>The prescription creation identifier.</value>
        public Guid PrescriptionCreationIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the patient.
        /// </summary>
        /// <value>The patient.</value>
        public PatientDataContract Patient { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is device.
        /// </summary>
        /// <value><c>true</c> if this instance is device; otherwise, <c>false</c>.</value>
        public bool IsDevice { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is transfer required.
        /// </summary>
        /// <value><c>true</c> if this instance is transfer required; otherwise, <c>false</c>.</value>
        public bool IsTransferRequired { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is import from DIS.
        /// </summary>
        /// <value><c>true</c> if this instance is import from DIS; otherwise, <c>false</c>.</value>
        public bool IsDisImport { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is the import data filled.
        /// </summary>
        /// <value><c>true</c> if this instance is the import data filled</value>
        public bool IsDisImportDataFilled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is prescribe.
        /// </summary>
        /// <value><c>true</c> if this instance is prescribe; otherwise, <c>false</c>.</value>
        public bool IsPrescribe { get; set; }

        /// <summary>
        /// Gets or sets the copy prescription data.
        /// </summary>
        /// <value>The copy prescription data.</value>
        public CopyPrescriptionDataContract CopyPrescriptionData { get; set; }

        /// <summary>
        /// Gets or sets the transfer prescription context.
        /// </summary>
        /// <value>The transfer prescription context.</value>
        public WorkflowTransferPrescriptionContextDataContract TransferPrescriptionContext { get; set; }

        /// <summary>
        /// Gets or sets the type of the administrative service.
        /// </summary>
        /// <value>The type of the administrative service.</value>
        public AdministrativeServiceType AdministrativeServiceType { get; set; }

        /// <summary>
        /// Gets or sets the prescription attribute.
        /// </summary>
        /// <value>The prescription attribute.</value>
        public PrescriptionAttribute PrescriptionAttribute { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is deferred.
        /// </summary>
        /// <value><c>true</c> if this instance is deferred; otherwise, <c>false</c>.</value>
        public bool IsDeferred { get; set; }

        /// <summary>
        /// Nullable, so leaving it unset means no linked vaccine, which is different from
        /// Guid.Empty.
        /// </summary>
        public Guid? LinkedVaccineIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the create prescription option.
        /// </summary>
        /// <value>The create prescription option.</value>
        public WorkflowCreatePrescriptionOptionDataContract CreatePrescriptionOption { get; set; }
    }
}
