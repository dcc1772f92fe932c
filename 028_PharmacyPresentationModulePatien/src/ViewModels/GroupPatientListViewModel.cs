/*
 * Shows the patients of the active patient's first group in a ribbon popup, 25 rows at a time. A
 * ShowShellRibbonMenuSmartPopupEvent with Show true triggers a read through the patient
 * controller; its callback stores the full list and builds the first page, and the same event with
 * Show false resets everything. Paging uses synthetic "..." rows marked by two fixed Guids.
 * Choosing a real patient, by double-click or by Ctrl+PageUp/PageDown cycling, hides the popup and
 * starts a consultation of that patient's file through the workflow controller. _currentPage holds
 * an item offset, not a page number, and is shared by UpdateCollection and the paging logic.
 */
using Infrastructure.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Patient;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.WPF;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers;
using Infrastructure.Common.Helpers;
using Pharmacy.Presentation.Module.Patient.ViewModels.FormViewModels;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.Workflow;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Unity;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class GroupPatientListViewModel : CompositeViewModel
    {
        /// <summary>
        /// Wrapped in Lazy so each controller factory runs only on first use, not at construction.
        /// </summary>
        private readonly Lazy<IPatientModuleController> _patientController;
        private IPatientModuleController PatientModuleController => _patientController.Value;

        private readonly Lazy<IWorkflowClientController> _workflowClientControllerFactory;
        private IWorkflowClientController WorkflowClientController => _workflowClientControllerFactory.Value;

        private int _currentPage;
        /// <summary>
        /// Number of real patient rows per page, not counting the "..." paging rows.
        /// </summary>
        private const int _pageSize = 25;
        /// <summary>
        /// The full list for the group. The visible collection is a window over it.
        /// </summary>
        private List<GroupPatientListDataContract> _groupPatients;

        public GroupPatientListViewModel(Func<IPatientModuleController> patientController, Func<IWorkflowClientController> workflowClientControllerFactory)
        {
            _patientController = new Lazy<IPatientModuleController>(patientController);
            _workflowClientControllerFactory = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);

            GroupPatientCollection = new ObservableConcurrentCollection<IGroupPatientListViewItemModel>();

            EventManager.Subscribe<ShortcutKeyEvent>(OnShortcutKeyEvent);
            DoubleClickCommand = new DelegateCommand(DoNavigationToSelectedPatient);
            // Only GroupPatientList popups matter here. StartConsultationPatientFile publishes
            // this event with Show false, which this handler also receives, so choosing a patient
            // resets the list.
            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                if (e.SmartPopupType == ShellRibbonMenuSmartPopupType.GroupPatientList)
                {
                    if (e.Show)
                    {
                        OnShowGroupPatientListEvent();
                    } else
                    {
                        InitializeData();
                    }
                }
            });
        }

        private void InitializeData()
        {
            // Returns to the first page and drops both the cached list and the selection.
            _currentPage = 0;
            _groupPatients = new List<GroupPatientListDataContract>();
            GroupPatientCollection.Clear();
            SelectedPatient = null;
        }

        private void OnShortcutKeyEvent(ShortcutKeyEvent obj)
        {
            // Only Ctrl+PageUp (Key.Prior) or Ctrl+PageDown (Key.Next) counts here, and only while
            // no popup is open.
            var isOpenPage = obj.Modifiers == System.Windows.Input.ModifierKeys.Control && (obj.Key == Key.Prior || obj.Key == Key.Next) && !obj.PopupsOpen;
            if (!isOpenPage)
            {
                return;
            }
            // With zero or one row there is nothing to cycle, and the key is left unhandled.
            if (GroupPatientCollection.Count <= 1)
            {
                return;
            }
            obj.Handled = true;
            var isNext = obj.Key == Key.Next;

            int nextIndex;
            // IndexOf returns -1 when nothing is selected. Next then gives 0, the first row; Prior
            // gives -2, which wraps to the last row. With 5 rows and index 4, Next gives 5, which
            // wraps to 0.
            var currentIndex = GroupPatientCollection.IndexOf(SelectedPatient);
            if (isNext)
            {
                nextIndex = currentIndex + 1;
                if (nextIndex > GroupPatientCollection.Count - 1)
                {
                    nextIndex = 0;
                }
            } else
            {
                nextIndex = currentIndex - 1;
                if (nextIndex < 0)
                {
                    nextIndex = GroupPatientCollection.Count - 1;
                }
            }

            // The consultation starts directly without changing SelectedPatient. Landing on a
            // "..." row does nothing, because StartConsultationPatientFile ignores paging ids.
            if (GroupPatientCollection[nextIndex] is GroupPatientListViewItemModel groupPatientListViewItemModel)
            {
                StartConsultationPatientFile(groupPatientListViewItemModel);
            }
        }


        #region Event

        public void OnShowGroupPatientListEvent()
        {
            // Nothing is read, and Group is left unchanged, when there is no active patient or the
            // patient has no groups.
            if (ViewModelFactory.ApplicationContext.ActivePatient != null && ViewModelFactory.ApplicationContext.ActivePatient.PatientGroups != null && ViewModelFactory.ApplicationContext.ActivePatient.PatientGroups.Any())
            {
                // Only the first group is shown, even when the patient belongs to several.
                var firstGroup = ViewModelFactory.ApplicationContext.ActivePatient.PatientGroups.First();
                this.Group = PatientGroupHelper.GroupNameAndNumberFormatted(firstGroup.Group.Name, firstGroup.Group.Number);

                #region Read

                // The read is given LoadGroupPatientListCallback, which receives the group's
                // patients in the group's own sort order.
                PatientModuleController.ReadGroupPatientList(new ReadGroupPatientListDataContract { GroupUniqueId = firstGroup.Group.UniqueId, SortOrder = firstGroup.Group.PatientSortOrder }, LoadGroupPatientListCallback);
                #endregion
            }
        }

        #endregion

        #region Method

        #region Callback

        public void LoadGroupPatientListCallback(List<GroupPatientListDataContract> groupPatientList)
        {
            // ToList copies the list, so later changes to the caller's list do not affect paging.
            // The view always restarts on the first page with the active patient selected.
            _groupPatients = groupPatientList.ToList();
            _currentPage = 0;
            UpdateCollection(PagingDirection.None);
        }


        #endregion

        #endregion

        #region Binding properties

        private ObservableConcurrentCollection<IGroupPatientListViewItemModel> _groupPatientCollection;

        public ObservableConcurrentCollection<IGroupPatientListViewItemModel> GroupPatientCollection
        {
            get { return _groupPatientCollection; }
            private set
            {
                _groupPatientCollection = value;
                RaisePropertyChanged(() => GroupPatientCollection);
            }
        }

        /// <summary>
        /// Fixed ids for the synthetic "..." rows. Paging and consultation checks compare against
        /// these values, so a real patient id must never equal either one.
        /// </summary>
        private readonly Guid _pageDownUid = new Guid("EFEAA127-B7EF-4152-85AE-5A213C0644A4");
        private readonly Guid _pageUpUid = new Guid("5BEFE5CF-6E95-4E2F-BED2-8972CA697848");

        /// <summary>
        /// Builds one page. It adds an "up" row when _currentPage &gt; 0, then up to 25 real rows,
        /// then a "down" row if more items remain. Example with 60 patients: offset 25 gives up,
        /// items 25–49, down (27 rows); offset 50 gives up and items 50–59, and no down row because
        /// 60 &gt; 75 is false.
        /// </summary>
        private void UpdateCollection(PagingDirection direction)
        {
            var itemsToList = new List<GroupPatientListDataContract>();
            if (_currentPage > 0)
            {
                itemsToList.Add(new GroupPatientListDataContract()
                {
                    PatientLastName = "...",
                    PatientFirstName = "...",
                    PatientUniqueId = _pageUpUid
                });
            }

            itemsToList.AddRange(_groupPatients.Skip(_currentPage).Take(_pageSize).ToList());

            if (_groupPatients.Count > _currentPage + _pageSize)
            {
                itemsToList.Add(new GroupPatientListDataContract()
                {
                    PatientLastName = "...",
                    PatientFirstName = "...",
                    PatientUniqueId = _pageDownUid
                });
            }

            // The selection is cleared before the rows are replaced, so it never points at a row
            // that is no longer listed.
            SelectedPatient = null;
            GroupPatientCollection.Clear();
            IGroupPatientListViewItemModel selectedItem = null;
            var activePatientUniqueId = ViewModelFactory.ApplicationContext?.ActivePatient?.UniqueId;
            foreach (var item in itemsToList)
            {
                // A fresh row model is resolved for every row on every rebuild; old rows are not
                // reused.
                var groupPatientListViewItemModel = ViewModelFactory.ViewModelContainer.Resolve<IGroupPatientListViewItemModel>();
                groupPatientListViewItemModel.SetGroupPatientListItemData(item);
                GroupPatientCollection.Add(groupPatientListViewItemModel);
                // Only the first match is selected. With no paging, this is the active patient's
                // row. After paging down, it is the new page's "down" row, and after paging up,
                // its "up" row, so a repeated double-click keeps paging. When that row is absent,
                // for example on the last page, nothing is selected.
                if (selectedItem == null)
                {
                    if ((direction == PagingDirection.None && activePatientUniqueId.HasValue && activePatientUniqueId.Value == item.PatientUniqueId)
                        || (direction == PagingDirection.Down && item.PatientUniqueId == _pageDownUid)
                        || (direction == PagingDirection.Up && item.PatientUniqueId == _pageUpUid))
                    {
                        selectedItem = groupPatientListViewItemModel;
                    }
                }
            }

            if (selectedItem != null)
            {
                SelectedPatient = selectedItem;
            }
        }

        private enum PagingDirection
        {
            None,
            Up,
            Down
        }

        private IGroupPatientListViewItemModel _selectedPatient;
        public IGroupPatientListViewItemModel SelectedPatient
        {
            get => _selectedPatient;
            set
            {
                _selectedPatient = value;
                RaisePropertyChanged(() => SelectedPatient);
            }
        }

        private string _group;
        public string Group
        {
            get { return _group; }
            set
            {
                _group = value;
                RaisePropertyChanged(() => Group);
            }
        }

        #endregion

        #region Command

        #region Command Parameter

        #endregion
        #region Command property

        public ICommand DoubleClickCommand { get; private set; }


        #endregion
        #region Command method

        /// <summary>
        /// A double-click on a "..." row pages. On a real patient it starts a consultation, and
        /// with no selection it does nothing.
        /// </summary>
        private void DoNavigationToSelectedPatient()
        {
            if (!TryDoPagingNavigation())
            {
                if (SelectedPatient != null)
                {
                    StartConsultationPatientFile(SelectedPatient);
                }
            }
        }

        private bool TryDoPagingNavigation()
        {
            if (SelectedPatient == null)
            {
                return false;
            }

            if (SelectedPatient.PatientUniqueId == _pageUpUid)
            {
                // The offset is clamped at 0, so the first page is never skipped past.
                _currentPage -= _pageSize;
                if (_currentPage < 0)
                {
                    _currentPage = 0;
                }
                UpdateCollection(PagingDirection.Up);
                return true;
            }

            if (SelectedPatient.PatientUniqueId == _pageDownUid)
            {
                // No upper bound is needed here, because UpdateCollection adds the "down" row only
                // when items remain beyond the current page.
                _currentPage += _pageSize;
                UpdateCollection(PagingDirection.Down);
                return true;
            }
            return false;
        }

        /// <summary>
        /// True only when the selection is one of the two "..." paging rows.
        /// </summary>
        public bool IsPagingSelected()
        {
            return SelectedPatient != null && (SelectedPatient.PatientUniqueId == _pageUpUid || SelectedPatient.PatientUniqueId == _pageDownUid);
        }

        private void StartConsultationPatientFile(IGroupPatientListViewItemModel patient)
        {
            // A null row or either paging row is ignored, so neither can start a consultation.
            if (patient == null || patient.PatientUniqueId == _pageUpUid || patient.PatientUniqueId == _pageDownUid)
            {
                return;
            }

            var payload = new ShowShellRibbonMenuSmartPopupEvent
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.GroupPatientList
            };
            // The hide event is published before the consultation starts. Through the subscription
            // in the constructor, this also resets the list and clears the selection.
            EventManager.Publish(payload);
            var parameter = new ConsultationPatientFileParameter(patient.PatientUniqueId, true, false, false, null, null, null);

            WorkflowClientController.StartConsultationPatientFile(parameter);
        }

        #endregion

        #endregion
    }
}
