using System;
using System.Collections.ObjectModel;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Interface;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Claim;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Container.Event.Groups;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.Helpers.Interface;
using Pharmacy.Presentation.Module.Prescription.ViewModels;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Interface;
using Infrastructure.WPF.ViewModelService;

namespace Pharmacy.Presentation.Module.Prescription.CompositeViewModels
{
    /// <summary>
    /// The group screen (GroupCompositeView): the group's patients and batch operations, the
    /// details of the selected group and the batch progression.
    /// </summary>
    public class GroupCompositeViewModel : CompositeViewModel
    {
        private readonly Lazy<IGroupsListViewModel> _groupsListViewModel;
        private readonly Lazy<IGroupDetailsViewModel> _groupDetailsViewModel;
        private readonly Lazy<IGroupBatchProgressionViewModel> _groupBatchProgressionViewModel;
        private readonly Lazy<IWaiveAndDiscountHelper> _waiveAndDiscountHelper;
        private readonly Lazy<IInsuranceDataHandler> _insuranceDataHandler;
        private ObservableCollection<PrescriptionClaimingWaiveItemViewModel> _claimingWaives;
        private IWorkflowDataContext _claimingWaiveContext;
        private WorkflowNotification _claimingWaiveWorkflowNotification;
        private bool _isClaimingWaiveVisible;

        /// <summary>
        /// The group batch refill's claims ask for their waives and discount through this screen.
        /// </summary>
        public GroupCompositeViewModel(IGroupBatchRefillWorkflowProxy groupBatchRefillWorkflowProxy, Func<IWaiveAndDiscountHelper> waiveAndDiscountHelperFunc, Func<IInsuranceDataHandler> insuranceDataHandlerFunc)
            : base(typeof(GroupCompositeViewModel).Name)
        {
            _groupsListViewModel = GetViewModelFactory<IGroupsListViewModel>();
            _groupDetailsViewModel = GetViewModelFactory<IGroupDetailsViewModel>();
            _groupBatchProgressionViewModel = GetViewModelFactory<IGroupBatchProgressionViewModel>();
            _waiveAndDiscountHelper = new Lazy<IWaiveAndDiscountHelper>(waiveAndDiscountHelperFunc);
            _insuranceDataHandler = new Lazy<IInsuranceDataHandler>(insuranceDataHandlerFunc);
            groupBatchRefillWorkflowProxy.OnInitializeRequestData.Event += OnGroupBatchRefillInitializeRequestData;
            ConfirmClaimingWaiveCommand = new DelegateCommand(() => IsClaimingWaiveVisible = false);
            EventManager.Subscribe<PatientGroupSelectedEvent>(OnPatientGroupSelected);
            GroupsListViewModel.RefreshGroupSelectionChanged(ViewModelFactory.ApplicationContext.ActivePatientGroup, null);
        }

        /// <summary>
        /// The group chosen in the list is shown in the details.
        /// </summary>
        public IGroupsListViewModel GroupsListViewModel
        {
            get
            {
                if (!_groupsListViewModel.IsValueCreated)
                {
                    Subscribe<GroupListViewModelEvent.GroupSelected>((IViewModel)_groupsListViewModel.Value, OnGroupSelected);
                }
                return _groupsListViewModel.Value;
            }
        }

        public IGroupDetailsViewModel GroupDetailsViewModel
        {
            get { return _groupDetailsViewModel.Value; }
        }

        public IGroupBatchProgressionViewModel GroupBatchProgressionViewModel
        {
            get { return _groupBatchProgressionViewModel.Value; }
        }

        /// <summary>The group of the consultation is the one the list loads; once loaded, the list selects it.</summary>
        private void OnPatientGroupSelected(PatientGroupSelectedEvent e)
        {
            GroupsListViewModel.RefreshGroupSelectionChanged(e.SelectedGroup, null);
        }

        private void OnGroupSelected(GroupListViewModelEvent.GroupSelected e)
        {
            GroupDetailsViewModel.RefreshGroupDetailsData(e.Argument);
        }

        /// <summary>The waive items of the claims, shown by the claiming waive popup.</summary>
        public ObservableCollection<PrescriptionClaimingWaiveItemViewModel> ClaimingWaives
        {
            get { return _claimingWaives; }
        }

        /// <summary>
        /// Whether the claiming waive popup is open; its closing sends the user's waives and
        /// discount back to the claim that asked for them.
        /// </summary>
        public bool IsClaimingWaiveVisible
        {
            get { return _isClaimingWaiveVisible; }
            set
            {
                if (_isClaimingWaiveVisible == value)
                {
                    return;
                }
                _isClaimingWaiveVisible = value;
                RaisePropertyChanged(() => IsClaimingWaiveVisible);
                if (!value)
                {
                    _claimingWaiveContext.ManageNotificationAsync(PrescriptionViewModel.GetClaimingWaiveAnswer(_claimingWaives, _claimingWaiveWorkflowNotification));
                }
            }
        }

        /// <summary>Closes the claiming waive popup, which answers the claim.</summary>
        public DelegateCommand ConfirmClaimingWaiveCommand { get; private set; }

        /// <summary>A claim of the group batch refill asks for its waives and discount: the waive popup shows one item per live claim.</summary>
        private void OnGroupBatchRefillInitializeRequestData(object sender, InitializeRequestDataEventArgs e)
        {
            var waiveClaimRequest = e.WorkflowNotification != null ? e.WorkflowNotification.NotificationObject as WaiveClaimRequestDataContract : null;
            if (e.RequestName != "Claim.Claim.AskWaiveAndDiscountRequest" || waiveClaimRequest == null)
            {
                return;
            }

            _claimingWaiveContext = e.WorkflowDataContext;
            _claimingWaiveWorkflowNotification = e.WorkflowNotification;
            _waiveAndDiscountHelper.Value.ShowClaimingWaive(waiveClaimRequest, _insuranceDataHandler.Value, e.WorkflowDataContext.WorkflowType, e.WorkflowDataContext.Tags, out _claimingWaives);
            RaisePropertyChanged(() => ClaimingWaives);
            IsClaimingWaiveVisible = true;
        }
    }
}
