/*
 * Shows the groups as a list sorted by Number, fetched through a lazily created groups controller
 * each time the view loads. The fetch result comes back through a callback that fills the list and
 * moves keyboard focus to the grid. Double-clicking the selected group clears the list and starts
 * a patient group consultation through the workflow controller. The add-group command only
 * publishes an event that asks for the management view. Both controllers come from factories that
 * are not run until first use, so construction does not resolve them.
 */
using System;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;
using System.Linq;
using Pharmacy.Presentation.Module.Prescription.ViewModels;
using System.Windows.Input;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Module.Prescription.CompositeViewModels
{
    public class GroupsListCompositeViewModel : CompositeViewModel
    {
        /// <summary>
        /// Wrapped in Lazy so the factory runs once, on first access to WorkflowClientController,
        /// and that one instance is reused afterwards.
        /// </summary>
        private readonly Lazy<IWorkflowClientController> _workflowClientControllerFactory;
        private readonly Lazy<IGroupsController> _patientGroupController;
        private readonly ObservableConcurrentCollection<GroupItemViewModel> _groups;
        private GroupItemViewModel _selectedGroup;
        private bool _isGroupsGridFocused;

        private IWorkflowClientController WorkflowClientController
        {
            get { return _workflowClientControllerFactory.Value; }
        }

        private IGroupsController GroupController
        {
            get { return _patientGroupController.Value; }
        }

        public ObservableConcurrentCollection<GroupItemViewModel> Groups
        {
            get { return _groups; }
        }

        public GroupsListCompositeViewModel(Func<IWorkflowClientController> workflowClientControllerFactory, Func<IGroupsController> patientGroupController)
            : base(typeof(GroupsListCompositeViewModel).Name)
        {
            // Lazy built from a Func uses the default thread-safe mode, so the factory runs at
            // most once even if Value is read from several threads.
            _workflowClientControllerFactory = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);
            _patientGroupController = new Lazy<IGroupsController>(patientGroupController);
            DoubleClickCommand = new DelegateCommand(DoNavigationToSelectedGroup);
            GoToAddGroup = new DelegateCommand(DoGoToAddGroup);
            _groups = new ObservableConcurrentCollection<GroupItemViewModel>();
        }

        private void DoGoToAddGroup()
        {
            EventManager.Publish<OpenManagementViewEvent>(new OpenManagementViewEvent());
        }

        /// <summary>
        /// The selection is reset together with the items so SelectedGroup never keeps pointing at
        /// an item that has been removed from Groups.
        /// </summary>
        private void ClearGroups()
        {
            Groups.Clear();
            SelectedGroup = null;
        }

        protected override void OnLoad()
        {
            ClearGroups();
            // The list is emptied before the request, so a reload replaces the previous items
            // instead of appending to them. The result arrives later in LoadListOfGroups, not as a
            // return value.
            GroupController.GetAllGroups(null, LoadListOfGroups);
        }

        private void LoadListOfGroups(Pharmacy.DataContract.Group.GroupsDataContract groupsDataContract)
        {
            // Groups are added in ascending Number order, each wrapped in a GroupItemViewModel;
            // numbers 3, 1, 2 become 1, 2, 3.
            Groups.AddRange(groupsDataContract.Groups.OrderBy(g => g.Number).Select(group => new GroupItemViewModel(group)));
            RefreshFocusOnGridView();
        }

        /// <summary>
        /// The setter raises PropertyChanged only when the value changes. Setting true while it is
        /// already true would notify nothing, so the value is forced to false first. That
        /// guarantees a notification with true, and the binding reapplies focus to the grid.
        /// </summary>
        private void RefreshFocusOnGridView()
        {
            IsGroupsGridFocused = false;
            IsGroupsGridFocused = true;
        }

        private void DoNavigationToSelectedGroup()
        {
            // A double-click with no selection does nothing.
            if (SelectedGroup == null) { return; }
            Pharmacy.DataContract.Group.GroupDataContract group = SelectedGroup.GetGroupDataContract();

            // If the selected item yields no data contract, nothing happens and the list is left
            // as it is.
            if (group != null)
            {
                // The list and selection are cleared before the consultation starts, so returning
                // to this view shows an empty list until OnLoad fetches again.
                ClearGroups();
                WorkflowClientController.StartPatientGroupConsultation(new ConsultationGroupFileParameter(group));
            }
        }

        public GroupItemViewModel SelectedGroup
        {
            get { return _selectedGroup; }
            set
            {
                // Assigning the same item again raises no PropertyChanged.
                if (_selectedGroup != value)
                {
                    _selectedGroup = value;
                    RaisePropertyChanged(() => SelectedGroup);
                }
            }
        }

        public bool IsGroupsGridFocused
        {
            get { return _isGroupsGridFocused; }
            set
            {
                if (_isGroupsGridFocused != value)
                {
                    _isGroupsGridFocused = value;
                    RaisePropertyChanged(() => IsGroupsGridFocused);
                }
            }
        }

        public ICommand DoubleClickCommand { get; private set; }
        public ICommand GoToAddGroup { get; private set; }
    }
}
