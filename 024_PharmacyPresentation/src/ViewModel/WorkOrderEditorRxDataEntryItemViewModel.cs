using System;
using System.Globalization;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Helper;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// Represent the Work Order Editor RxDataEntry item for <see cref="WorkOrderEditorViewModel"/>.
    /// </summary>
    public class WorkOrderEditorRxDataEntryItemViewModel : WorkOrderEditorItemBaseViewModel
    {
        /// <summary>Task Item DataContract used to refill.</summary>
        private TaskItemDataContract _rxDataEntryTaskItem;
        /// <summary>Backing field for ValidateData.</summary>
        private bool _isValid;

        /// <summary>
        /// Construct a <see cref="WorkOrderEditorRxDataEntryItemViewModel"/> object.
        /// </summary>
        /// <param name="prescriptionServiceToRefill">Prescription to refill.</param>
        /// <param name="patient">Patient.</param>
        public WorkOrderEditorRxDataEntryItemViewModel(
            PrescriptionServiceDataContract prescriptionServiceToRefill, PatientDataContract patient)
        {
            // Services that cannot be refilled get the service data entry type; others get the
            // regular refill type.
            RxDataEntryTaskItem = new TaskItemDataContract
            {
                Description = string.Empty,
                PatientUniqueId = patient.UniqueId,
                PatientLastName = patient.LastName,
                PatientFirstName = patient.FirstName,
                Type = prescriptionServiceToRefill.IsNotRefillable()
                    ? Pharmacy.DataContract.TaskItem.TaskItemType.ServiceRxDataEntryFromOutsideRefill
                    : Pharmacy.DataContract.TaskItem.TaskItemType.RxDataEntryFromOutsideRefill
            };

            // Prescription details are copied onto the task item after it is created.
            RxDataEntryTaskItem.FillPrescriptionServiceInfos(prescriptionServiceToRefill);

            IsValid = true;
        }

        /// <summary>
        /// Construct a <see cref="WorkOrderEditorRxDataEntryItemViewModel"/> object.
        /// </summary>
        /// <param name="rxDataEntryTaskItem">Rx DataEntry TaskItem.</param>
        public WorkOrderEditorRxDataEntryItemViewModel(TaskItemDataContract rxDataEntryTaskItem)
        {
            RxDataEntryTaskItem = rxDataEntryTaskItem;
            IsValid = true;
        }

        /// <summary>
        /// Gets or sets the TaskItem associated with the RxDataEntry.
        /// </summary>
        public TaskItemDataContract RxDataEntryTaskItem
        {
            get { return _rxDataEntryTaskItem; }
            set
            {
                // Every displayed value reads from the task item, so all of them are notified when
                // it is replaced.
                _rxDataEntryTaskItem = value;
                RaisePropertyChanged(() => RxDataEntryTaskItem);
                RaisePropertyChanged(() => IsReadOnly);
                RaisePropertyChanged(() => PatientLastName);
                RaisePropertyChanged(() => PatientFirstName);
                RaisePropertyChanged(() => PatientFullName);
                RaisePropertyChanged(() => TaskItemType);
                RaisePropertyChanged(() => PrescriptionIdentifier);
                RaisePropertyChanged(() => RxNumber);
                RaisePropertyChanged(() => WrittenDate);
                RaisePropertyChanged(() => ProductName);
                RaisePropertyChanged(() => IsCompound);
                RaisePropertyChanged(() => Comment);
                RaisePropertyChanged(() => TaskItemDescription);
            }
        }

        /// <summary>
        /// Gets the flag indicating if the backing data are valid.
        /// </summary>
        public override bool IsValid
        {
            get { return _isValid; }
            set
            {
                _isValid = value;
                RaisePropertyChanged(() => IsValid);
            }
        }

        /// <summary>
        /// Gets the flag indicating if the view should allow updates of the backing data.
        /// </summary>
        public override bool IsReadOnly { get { return RxDataEntryTaskItem == null || !Pharmacy.DataContract.Patient.Enum.TaskItemStatusExtensions.ActiveTaskItemStatuses.Contains(RxDataEntryTaskItem.Status) || RxDataEntryTaskItem.IsFromPatientPortal(); } }

        /// <summary>
        /// Gets the RxDataEntryTaskItem patient information.
        /// </summary>
        public override string PatientLastName { get { return RxDataEntryTaskItem?.PatientLastName; } }

        /// <summary>
        /// Gets the RxDataEntryTaskItem patient information.
        /// </summary>
        public override string PatientFirstName { get { return RxDataEntryTaskItem?.PatientFirstName; } }

        /// <summary>
        /// Gets the RxDataEntryTaskItem patient information.
        /// </summary>
        public override string PatientFullName { get { return RxDataEntryTaskItem?.PatientFullName; } }

        /// <summary>
        /// Gets the RxDataEntryTaskItem patient information.
        /// </summary>
        public override Guid? PatientUniqueId { get { return RxDataEntryTaskItem?.PatientUniqueId; } }

        /// <summary>
        /// Gets the RxDataEntryTaskItem TaskItemType label.
        /// </summary>
        public override string TaskItemType { get { return RxDataEntryTaskItem.Type.GetLocalizedText(); } }

        /// <summary>
        /// Gets the RxDataEntryTaskItem PrescriptionIdentifier.
        /// </summary>
        public override Guid? PrescriptionIdentifier { get { return RxDataEntryTaskItem.PrescriptionIdentifier; } }

        /// <summary>
        /// Gets the RxDataEntryTaskItem RxNumber.
        /// </summary>
        public override string RxNumber
        {
            get
            {
                if (RxDataEntryTaskItem.PrescriptionRxNumber.HasValue)
                {
                    return new RxNumber(RxDataEntryTaskItem.PrescriptionRxNumber.Value).To8DigitsString();
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the RxDataEntryTaskItem WrittenDate.
        /// </summary>
        public override string WrittenDate
        {
            get
            {
                return RxDataEntryTaskItem.PrescriptionWrittenDate.HasValue ? RxDataEntryTaskItem.PrescriptionWrittenDate.Value.GetLocalizedDate(CultureInfo.CurrentCulture) : string.Empty;
            }
        }

        /// <summary>
        /// Gets the RxDataEntryTaskItem PrescriptionProductName.
        /// </summary>
        public override string ProductName
        {
            get
            {
                // Strength and form are appended only when a product name is present, for example
                // "Aspirin 81 mg Tablet".
                return !string.IsNullOrWhiteSpace(RxDataEntryTaskItem.PrescriptionProductName)
                    ? $"{RxDataEntryTaskItem.PrescriptionProductName} {RxDataEntryTaskItem.PrescriptionMedicationStrength} {RxDataEntryTaskItem.PrescriptionMedicationForm}"
                    : string.Empty;
            }
        }

        /// <summary>
        /// Gets the RxDataEntryTaskItem IsPrescriptionCompound.
        /// </summary>
        public override bool IsCompound { get { return RxDataEntryTaskItem.IsPrescriptionCompound; } }

        /// <summary>
        /// Gets the RxDataEntryTaskItem comment.
        /// </summary>
        public override string Comment
        {
            get { return RxDataEntryTaskItem.Comment; }
            set
            {
                // Writes straight into the task item, so the change is carried by the same
                // contract object.
                RxDataEntryTaskItem.Comment = value;
                RaisePropertyChanged(() => Comment);
            }
        }
    }
}
