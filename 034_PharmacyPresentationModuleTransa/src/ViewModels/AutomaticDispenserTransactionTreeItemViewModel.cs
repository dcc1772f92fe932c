/*
 * Wraps one dispenser output as a row of the transactions tree and turns its fields into display
 * strings. Every getter guards against a null Transaction and returns an empty string, null or a
 * resource fallback. Changing Status or QueueToDispenserValidationError raises change
 * notifications for the properties derived from them. Error text is chosen from the validation
 * flags in a fixed priority order. Checking a row notifies the owner through a callback. The
 * consultation command turns the output's patient fields into a PatientDataContract for the owner
 * to open.
 */
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.CompliancePack;
using Pharmacy.DataContract.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Composite;
using System;
using System.Globalization;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    public class AutomaticDispenserTransactionTreeItemViewModel : CompositeViewModel
    {
        /// <summary>
        /// Supplied by the owner and run after each real change of IsChecked; may be null.
        /// </summary>
        private readonly Action _isCheckedCallback;
        /// <summary>
        /// Receives the patient built from this row; may be null, in which case the command does
        /// nothing.
        /// </summary>
        private readonly Action<PatientDataContract> _startPatientConsultationCallback;
        private readonly DelegateCommand _startConsultationPatientFileCommand;
        private QueueToDispenserValidationError _queueToDispenserValidationError;
        private bool _isChecked;

        public AutomaticDispenserTransactionTreeItemViewModel(OutputDataContract transaction, Action isCheckedCallback, Action<PatientDataContract> startPatientConsultationCallback)
        {
            Transaction = transaction;
            _isCheckedCallback = isCheckedCallback;
            _startPatientConsultationCallback = startPatientConsultationCallback;
            _startConsultationPatientFileCommand = new DelegateCommand(StartConsultationPatientFileCommandExecute);
        }

        public OutputDataContract Transaction { get; set; }

        /// <summary>
        /// Null when there is no transaction, so bindings see no id rather than an empty Guid.
        /// </summary>
        public Guid? OuputUniqueId
        {
            get
            {
                if (Transaction == null)
                {
                    return null;
                }

                return Transaction.UniqueId;
            }
        }

        public string PatientName
        {
            get
            {
                if (Transaction == null)
                {
                    return string.Empty;
                }

                // Shown as "Last, First"; if both parts are null the result is just ", ".
                return string.Format("{0}, {1}", Transaction.PatientLastName, Transaction.PatientFirstName);
            }
        }

        public string PatientBirthDate
        {
            get
            {
                if (Transaction == null || !Transaction.BirthDate.HasValue)
                {
                    return string.Empty;
                }

                return Transaction.BirthDate.Value.ToShortDateString();
            }
        }

        public string PatientAge
        {
            get
            {
                if (Transaction == null || !Transaction.BirthDate.HasValue)
                {
                    return string.Empty;
                }

                // The age text is wrapped in parentheses and computed against the local time zone.
                return string.Format("({0})", BirthDateHelper.CalculateFormattedAge(Transaction.BirthDate.Value, TimeZoneInfo.Local));
            }
        }

        public string StartDate
        {
            get
            {
                if (Transaction == null || !Transaction.StartDate.HasValue)
                {
                    return string.Empty;
                }

                return Transaction.StartDate.Value.ToShortDateString();
            }
        }

        public string EndDate
        {
            get
            {
                // An end date needs a start date and a positive duration; a zero, negative or
                // missing duration gives an empty string.
                if (Transaction == null || !Transaction.StartDate.HasValue || !Transaction.Duration.HasValue || Transaction.Duration.Value <= 0)
                {
                    return string.Empty;
                }

                // The end day is inclusive: starting on day 1 with duration 7 ends on day 7, and
                // duration 1 ends on the start day.
                return Transaction.StartDate.Value.AddDays(Transaction.Duration.Value - 1).ToShortDateString();
            }
        }

        public string GroupName
        {
            get
            {
                if (Transaction == null || string.IsNullOrEmpty(Transaction.GroupName))
                {
                    return Resources.AutomaticDispenserTransactionTreeItemViewModel.NoGroup;
                }

                return Transaction.GroupName;
            }
        }

        public bool IsGroupNameVisible
        {
            get
            {
                // Compares against the resource text, so a group whose name equals that text is
                // hidden just like a missing group.
                return GroupName != Resources.AutomaticDispenserTransactionTreeItemViewModel.NoGroup;
            }
        }

        public string Dispenser
        {
            get
            {
                if (Transaction == null)
                {
                    return string.Empty;
                }

                return Transaction.DeviceName;
            }
        }

        public string WorkOrderNumber
        {
            get
            {
                if (Transaction == null || Transaction.WorkOrder == null)
                {
                    return string.Empty;
                }

                return Transaction.WorkOrder.Number;
            }
        }

        public string WorkOrderStatus
        {
            get
            {
                if (Transaction == null)
                {
                    return string.Empty;
                }

                // Only the three in-dispenser statuses have a label; any other status shows empty.
                switch (Transaction.Status)
                {
                    case OutputStatus.Received:
                        return Resources.AutomaticDispenserTransactionTreeItemViewModel.WaitingForDelivery;

                    case OutputStatus.Transferring:
                        return Resources.AutomaticDispenserTransactionTreeItemViewModel.Sent;

                    case OutputStatus.InProgressInDispenser:
                        return Resources.AutomaticDispenserTransactionTreeItemViewModel.InProgress;
                }

                return string.Empty;
            }
        }

        public string CompliancePackId
        {
            get
            {
                if (Transaction == null)
                {
                    return string.Empty;
                }

                return Transaction.OutputNumber.ToString();
            }
        }

        /// <summary>
        /// The getter reads Transaction without a null check, unlike the other properties.
        /// </summary>
        public OutputStatus Status
        {
            get { return Transaction.Status; }
            set
            {
                // Equal values return early so no notifications are raised for a redundant set.
                if (value == Transaction.Status)
                {
                    return;
                }

                Transaction.Status = value;
                // Each property derived from the status is notified so the label, progress and
                // error bindings update together.
                RaisePropertyChanged(() => Status);
                RaisePropertyChanged(() => WorkOrderStatus);
                RaisePropertyChanged(() => IsOutputInProgress);
                RaisePropertyChanged(() => IsOutputInError);
                RaisePropertyChanged(() => OutputErrorDetail);
            }
        }

        public bool IsOutputInProgress
        {
            get { return Transaction != null 
                && (Transaction.Status == OutputStatus.InProgressInDispenser 
                    || Transaction.Status == OutputStatus.Received 
                    || Transaction.Status == OutputStatus.Transferring); }
        }

        public string OutputErrorDetail
        {
            get { return GetStatusErrorDetail(); }
        }

        /// <summary>
        /// Checked in priority order: an inactive, deceased or deleted patient wins over group
        /// deactivation, which wins over a passed start date, which wins over an Error status.
        /// Flags InvalidStartDate and DeceasedPatient together give the invalid-patient message.
        /// Returns null when nothing applies.
        /// </summary>
        public string GetStatusErrorDetail()
        {
            if(QueueToDispenserValidationError.HasFlag(QueueToDispenserValidationError.InactivePatient)
                || QueueToDispenserValidationError.HasFlag(QueueToDispenserValidationError.DeceasedPatient)
                || QueueToDispenserValidationError.HasFlag(QueueToDispenserValidationError.DeletedPatient))
            {
                return Resources.AutomaticDispenserTransactionTreeItemViewModel.DispenserValidationErrorInvalidPatient;
            }

            if(QueueToDispenserValidationError.HasFlag(QueueToDispenserValidationError.TemporarilyDeactivatedFromGroupPatient))
            {
                return Resources.AutomaticDispenserTransactionTreeItemViewModel.DispenserValidationErrorPatientDeactivatedFromGroup;
            }

            if(QueueToDispenserValidationError.HasFlag(QueueToDispenserValidationError.InvalidStartDate))
            {
                return Resources.AutomaticDispenserTransactionTreeItemViewModel.DispenserValidationErrorStartDatePassed;
            }  
            
            if(Transaction != null && Transaction.Status == OutputStatus.Error)
            {
                return Resources.AutomaticDispenserTransactionTreeItemViewModel.DispenserValidationError; 
            }

            return null;
        }

        public bool IsOutputInError
        {
            // True whenever GetStatusErrorDetail yields any message.
            get { return !string.IsNullOrEmpty(GetStatusErrorDetail()); }
        }

        public QueueToDispenserValidationError QueueToDispenserValidationError
        {
            get
            {
                return _queueToDispenserValidationError;
            }
            set
            {
                // Only a real change notifies the error bindings.
                if (_queueToDispenserValidationError == value)
                {
                    return;
                }

                _queueToDispenserValidationError = value;
                RaisePropertyChanged(() => IsOutputInError);
                RaisePropertyChanged(() => OutputErrorDetail);
            }
        }

        public bool IsChecked
        {
            get
            {
                return _isChecked;
            }
            set
            {
                SetIsChecked(value);
            }
        }

        /// <summary>
        /// Equal values return early, so the owner's callback runs only when the check state
        /// actually flips.
        /// </summary>
        public void SetIsChecked(bool value)
        {
            if (value == _isChecked)
            {
                return;
            }

            _isChecked = value;
            RaisePropertyChanged(() => IsChecked);

            if (_isCheckedCallback != null)
            {
                _isCheckedCallback();
            }
        }

        public DelegateCommand StartConsultationPatientFileCommand
        {
            get
            {
                return _startConsultationPatientFileCommand;
            }
        }

        /// <summary>
        /// Does nothing without a transaction, without a parsable patient id or without a callback.
        /// </summary>
        public void StartConsultationPatientFileCommandExecute()
        {
            if (Transaction == null)
            {
                return;
            }

            PatientDataContract patientDataContract = PatientDataContractFromTransaction(Transaction);

            if (patientDataContract != null && _startPatientConsultationCallback != null)
            {
                _startPatientConsultationCallback(patientDataContract);
            }
        }

        private PatientDataContract PatientDataContractFromTransaction(OutputDataContract transaction)
        {
            PatientDataContract patientDataContract = new PatientDataContract();
            Guid localUid = Guid.Empty;
            // Reads the id from the Transaction property, not the parameter; a failed parse leaves
            // localUid as Guid.Empty.
            Guid.TryParse(Transaction.PatientExternalId, out localUid);

            // Without a usable patient id there is no patient to open, so null is returned and the
            // command stops.
            if (localUid == Guid.Empty)
            {
                return null;
            }

            patientDataContract.UniqueId = localUid;
            patientDataContract.FirstName = transaction.PatientFirstName;
            patientDataContract.LastName = transaction.PatientLastName;
            patientDataContract.MiddleName = transaction.PatientMiddleName;
            patientDataContract.BirthDate = transaction.BirthDate;
            // The built patient is always marked Active, whatever the patient's real state.
            patientDataContract.Status = new Pharmacy.DataContract.Common.Status { State = TypeState.Active };

            return patientDataContract;
        }

        /// <summary>
        /// Date strings use ToShortDateString under the current culture and GroupName may come from
        /// resources, so these are re-read after a language change.
        /// </summary>
        public override void OnLanguageChange(CultureInfo culture)
        {
            RaisePropertyChanged(() => PatientBirthDate);
            RaisePropertyChanged(() => PatientAge);
            RaisePropertyChanged(() => StartDate);
            RaisePropertyChanged(() => EndDate);
            RaisePropertyChanged(() => GroupName);
        }
    }
}
