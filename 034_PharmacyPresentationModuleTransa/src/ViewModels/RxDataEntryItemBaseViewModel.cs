/*
 * Serves as the base for task rows in the Rx data-entry popup; each row wraps one task item and
 * the AR details recorded for it. It exposes prescription fields formatted for display and builds
 * a completed-status text from the task and its details. LoadData is meant to run after
 * construction to set the selection callback and the data-entry mode. Until it runs, a selection
 * change notifies only the view and IsDataEntryMode is false.
 */
using Pharmacy.Common;
using Pharmacy.DataContract.AR;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using System;
using System.Collections.Generic;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Formatter;
using Infrastructure.Common.Helpers;
using System.Linq;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    public abstract class RxDataEntryItemBaseViewModel : Presentation.Container.ContainerViewModel
    {
        protected readonly TaskItemDataContract _taskItem;
        protected readonly List<ARDetailDataContract> _details;
        /// <summary>
        /// Called on each selection change so the owner can refresh whether its commands can
        /// execute.
        /// </summary>
        protected Action _raiseCanExecuteChangedCallback;
        private bool _isItemSelected;
        private bool _isDataEntryMode;

        protected RxDataEntryItemBaseViewModel(string name, TaskItemDataContract taskItem, List<ARDetailDataContract> details) :
            base(name)
        {
            _taskItem = taskItem;
            _details = details;
        }

        /// <summary>
        /// This can be called again later to replace the callback and the mode.
        /// </summary>
        public void LoadData(Action raiseCanExecuteChangedCallback, bool isDataEntryMode)
        {
            _raiseCanExecuteChangedCallback = raiseCanExecuteChangedCallback;
            _isDataEntryMode = isDataEntryMode;
        }

        /// <summary>
        /// Whether the item may be saved; an item without rules of its own always may.
        /// </summary>
        public virtual bool IsValid => true;

        public TaskItemDataContract TaskItem
        {
            get { return _taskItem; }
        }

        public bool CanProcessTask
        {
            // A task is processable while it is still an active dashboard item; CompletedStatus is
            // null in that case.
            get { return TaskItem.IsActiveDashboardItem(); }
        }

        public Guid TaskItemUniqueId
        {
            // The cast to DataContractBase is how the task's UniqueId is read.
            get { return ((DataContractBase)TaskItem).UniqueId; }
        }

        public DateTime? TaskItemCreationDate
        {
            get { return TaskItem.CreationDate; }
        }

        public List<Guid> TaskItemFileUniqueIds
        {
            get
            {
                // Returns null when either Files or AttachedImages is null; when neither is, the
                // IDs come only from AttachedImages.
                if (TaskItem.Files == null || TaskItem.AttachedImages == null)
                {
                    return null;
                }

                return TaskItem.AttachedImages.Select(i => i.FileInfoUniqueId).ToList();
            }
        }

        public string RxNumber
        {
            get
            {
                if (TaskItem.PrescriptionRxNumber == null)
                {
                    return String.Empty;
                }

                // A missing Rx number gives an empty string; otherwise the number is shown as an
                // 8-digit string.
                return new DataContract.Prescription.RxNumber(TaskItem.PrescriptionRxNumber.Value).To8DigitsString();
            }
        }

        public Guid? PrescriptionIdentifier
        {
            get { return TaskItem.PrescriptionIdentifier; }
        }

        public string RxDate
        {
            get
            {
                if (TaskItem.PrescriptionWrittenDate == null)
                {
                    return String.Empty;
                }

                // The written date is localized to the active application culture and the local
                // time zone.
                return DateTimeFormatter.GetLocalizedDate(TaskItem.PrescriptionWrittenDate.Value,
                    LanguageHelper.ConvertToCultureInfo(ViewModelFactory.ApplicationContext.ActiveCultureName), TimeZoneInfo.Local);
            }
        }

        public string Medication
        {
            // Null parts format as empty, so missing strength or form leaves extra spaces between
            // the words.
            get { return string.Format("{0} {1} {2}", TaskItem.PrescriptionProductName, TaskItem.PrescriptionMedicationStrength, TaskItem.PrescriptionMedicationForm); }
        }

        public string Comment
        {
            get { return TaskItem.Comment; }
        }

        public string CompletedStatus
        {
            get
            {
                if (CanProcessTask)
                {
                    return null;
                }

                // The first line is the task's own status; then each detail adds one line such as
                // "#1234567 Refilled", or just its description when it has no Rx number. The
                // number is the raw value, not padded to 8 digits.
                var statusInfo = new List<string>();
                statusInfo.Add(TaskItem.CompletedStatus());
                if (_details != null)
                {
                    foreach (var detail in _details)
                    {
                        var text = new List<string>();
                        if (detail.PrescriptionRxNumber != null)
                        {
                            text.Add(String.Format("#{0}", detail.PrescriptionRxNumber.Value));
                        }
                        text.Add(detail.Description);

                        statusInfo.Add(String.Join(" ", text));
                    }
                }

                return String.Join(Environment.NewLine, statusInfo);
            }
        }

        public string CompletionNote
        {
            get
            {
                return TaskItem.CompletionNote;
            }
        }

        public string CompletionDateString
        {
            get
            {
                return TaskItem.CompletionDateString();
            }
        }

        public bool IsItemSelected
        {
            get
            {
                return _isItemSelected;
            }
            set
            {
                // The setter raises the change even when the value does not change, and then runs
                // the callback if LoadData supplied one.
                _isItemSelected = value;
                RaisePropertyChanged(() => IsItemSelected);
                if (_raiseCanExecuteChangedCallback != null)
                {
                    _raiseCanExecuteChangedCallback();
                }
            }
        }

        public bool IsDataEntryMode
        {
            get
            {
                return _isDataEntryMode;
            }
        }
    }
}
