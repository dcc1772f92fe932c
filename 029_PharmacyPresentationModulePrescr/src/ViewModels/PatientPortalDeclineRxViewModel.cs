using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Commands;
using Unity;
using Unity.Resolution;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.PrismEvent;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    /// <summary>
    /// Popup for declining patient-portal refill requests; each request needs a completion note
    /// before OK is enabled.
    /// </summary>
    public class PatientPortalDeclineRxViewModel : CompositeViewModel
    {
        #region Private Variables

        private List<TaskItemDataContract> _tasks;
        private List<PrescriptionServiceDataContract> _prescriptionServices;
        private ObservableCollection<PatientPortalDeclineRxItemViewModel> _refills;

        #endregion

        #region Commands

        public DelegateCommand OkCommand { get; }
        public DelegateCommand CancelCommand { get; }

        #endregion

        #region Constructor

        public PatientPortalDeclineRxViewModel()
            : base(nameof(PatientPortalDeclineRxViewModel))
        {
            OkCommand = new DelegateCommand(OkCommandExecute, OkCommandCanExecute);
            CancelCommand = new DelegateCommand(CancelCommandExecute, CancelCommandCanExecute);

            base.EventManager.Subscribe<ApplicationInactiveEvent>(_ =>
            {
                CancelCommandExecute();
            });

            // Only a show event of this popup type carrying decline data loads the rows.
            base.EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.PatientPortalDeclineRx &&
                    e is ShowShellRibbonMenuSmartPopupEventWithData<PatientPortalDeclineRxDataContract> popup)
                {
                    var patientPortalDeclineRx = popup.AdditionalData;
                    LoadData(patientPortalDeclineRx);
                }
            });
        }

        #endregion

        #region Private Methods

        private void LoadData(PatientPortalDeclineRxDataContract patientPortalDeclineRx)
        {
            // TaskItems and PrescriptionServices must be non-null, since ToList throws on null.
            _tasks = patientPortalDeclineRx.TaskItems.ToList();
            _prescriptionServices = patientPortalDeclineRx.PrescriptionServices.ToList();

            // Each row wraps the same task instance as _tasks, so notes typed in rows are what OK
            // sends back.
            Refills = new ObservableCollection<PatientPortalDeclineRxItemViewModel>(
               _tasks.Select(ti => ViewModelFactory.ViewModelContainer.Resolve<PatientPortalDeclineRxItemViewModel>(new DependencyOverride<TaskItemDataContract>(ti), new DependencyOverride<PatientPortalDeclineRxViewModel>(this)))
            );
        }

        private void ClosePopup(bool saveData)
        {
            ShowShellRibbonMenuSmartPopupEvent showShellRibbonMenuSmartPopuoEvent =
                new ShowShellRibbonMenuSmartPopupEventWithData<PatientPortalDeclineRxDataContract>
                {
                    Show = false,
                    SmartPopupType = ShellRibbonMenuSmartPopupType.PatientPortalDeclineRx,
                    AdditionalData = saveData
                        ? new PatientPortalDeclineRxDataContract { TaskItems = _tasks, PrescriptionServices = _prescriptionServices }
                        : null
                };
            base.EventManager.Publish(showShellRibbonMenuSmartPopuoEvent);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// confirms the decline RX for the refill rx no/rx tasks
        /// </summary>
        [ValidationErrorHandling]
        protected virtual void OkCommandExecute()
        {
            ClosePopup(saveData: true);
        }

        private bool OkCommandCanExecute()
        {
            // False while Refills is null, and also when any row has an empty note; an empty list
            // passes because All is true for no items.
            return (Refills?.All(r => !string.IsNullOrEmpty(r.CompletionNote)) == true);
        }

        /// <summary>
        /// exits the popup without declining the refills
        /// </summary>
        [ValidationErrorHandling]
        protected virtual void CancelCommandExecute()
        {
            ClosePopup(saveData: false);
        }

        private bool CancelCommandCanExecute()
        {
            return true;
        }

        #endregion

        #region Public Properties

        public ObservableCollection<PatientPortalDeclineRxItemViewModel> Refills
        {
            get { return _refills; }
            set
            {
                _refills = value;
                RaisePropertyChanged(() => Refills);
                // Replacing the rows changes which notes are required, so OK is re-evaluated.
                OkCommand.RaiseCanExecuteChanged();
            }
        }

        #endregion
    }
}
