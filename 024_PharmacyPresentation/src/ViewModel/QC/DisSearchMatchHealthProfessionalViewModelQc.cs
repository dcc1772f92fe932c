using System;
using Infrastructure.DataContract.CDM;
using Infrastructure.Workflow.Client.Interface.Workflow;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.DIS;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Helpers.Interface;
using Pharmacy.Presentation.ViewModel.Interface.QC;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.ViewModel.QC
{
    /// <summary>
    /// Searches the DIS for the health provider of a local prescriber and links the chosen provider
    /// to that prescriber.
    /// </summary>
    public class DisSearchMatchHealthProfessionalViewModelQc : CompositeViewModel
    {
        #region Private Members
        private readonly Lazy<IDisSearchMatchHealthProfessionalHelper> _disSearchMatchHealthProfessionalHelper;
        private readonly Lazy<IDisPrescriberGridViewModel> _prescriberGrid;
        private bool _prescriberGridSubscribed;
        private readonly Lazy<IModuleWorkflowProxy> _moduleWorkflowProxy;
        private readonly Guid? _workflowInstanceId;
        private readonly Guid? _notificationId;
        private string _lastName;
        private string _firstName;
        private string _professionalLicense;
        private string _disErrorMessage;
        private DisHealthProviderDetailDataContract _selectedDisHealthProvider;
        #endregion

        #region Constructor
        public DisSearchMatchHealthProfessionalViewModelQc(
            Func<IDisSearchMatchHealthProfessionalHelper> disSearchMatchHealthProfessionalHelper,
            DisSearchMatchHealthProfessionalParameterDataContract disSearchMatchHealthProfessionalParameter,
            Func<IModuleWorkflowProxy> moduleWorkflowProxy)
        {
            _disSearchMatchHealthProfessionalHelper = new Lazy<IDisSearchMatchHealthProfessionalHelper>(disSearchMatchHealthProfessionalHelper);
            _prescriberGrid = GetViewModelFactory<IDisPrescriberGridViewModel>();
            _moduleWorkflowProxy = new Lazy<IModuleWorkflowProxy>(moduleWorkflowProxy);
            // The DIS notification that asked for the licence, when a workflow's check opened the view.
            _workflowInstanceId = disSearchMatchHealthProfessionalParameter?.WorkflowInstanceId;
            _notificationId = disSearchMatchHealthProfessionalParameter?.NotificationId;

            // The view opens on the prescriber the automatic search ran for, with its results.
            HealthProfessional = disSearchMatchHealthProfessionalParameter?.HealthProfessional;
            IsAutoSearchHealthProfessional = HealthProfessional != null;
            _lastName = HealthProfessional?.LastName;
            _firstName = HealthProfessional?.FirstName;
            _professionalLicense = HealthProfessional?.ProfessionalLicense;
            _disErrorMessage = disSearchMatchHealthProfessionalParameter?.DisErrorMessage;
            RequestNavigate(PrescriberGrid, NavigationRequestType.Navigate, new ViewParameterCollection() { { "AssingBinding", disSearchMatchHealthProfessionalParameter?.DisHealthProviderDetails ?? new DisHealthProviderDetailDataContract[0] } });

            SearchCommand = new DelegateCommand(ExecuteSearch);
            SaveCommand = new DelegateCommand(ExecuteSave, CanExecuteSave);
        }
        #endregion

        #region Properties
        private IDisSearchMatchHealthProfessionalHelper DisSearchMatchHealthProfessionalHelper => _disSearchMatchHealthProfessionalHelper.Value;

        /// <summary>
        /// The local prescriber to link.
        /// </summary>
        public HealthProfessionalDataContract HealthProfessional { get; }

        /// <summary>
        /// True when the view was opened after the automatic search for a prescriber.
        /// </summary>
        public bool IsAutoSearchHealthProfessional { get; }

        public string LastName
        {
            get { return _lastName; }
            set
            {
                _lastName = value;
                RaisePropertyChanged(() => LastName);
            }
        }

        public string FirstName
        {
            get { return _firstName; }
            set
            {
                _firstName = value;
                RaisePropertyChanged(() => FirstName);
            }
        }

        public string ProfessionalLicense
        {
            get { return _professionalLicense; }
            set
            {
                _professionalLicense = value;
                RaisePropertyChanged(() => ProfessionalLicense);
            }
        }

        public string DisErrorMessage
        {
            get { return _disErrorMessage; }
            private set
            {
                _disErrorMessage = value;
                RaisePropertyChanged(() => DisErrorMessage);
            }
        }

        /// <summary>
        /// The grid of the DIS providers found; its pick is the selected provider.
        /// </summary>
        public virtual IDisPrescriberGridViewModel PrescriberGrid
        {
            get
            {
                if (!_prescriberGridSubscribed)
                {
                    _prescriberGridSubscribed = true;
                    Subscribe<DisPrescriberGridViewModelSelectionEvent>(_prescriberGrid.Value, PrescriberSelectionEvent);
                }
                return _prescriberGrid.Value;
            }
        }

        public DisHealthProviderDetailDataContract SelectedDisHealthProvider
        {
            get { return _selectedDisHealthProvider; }
            set
            {
                _selectedDisHealthProvider = value;
                RaisePropertyChanged(() => SelectedDisHealthProvider);
                SaveCommand.RaiseCanExecuteChanged();
            }
        }
        #endregion

        #region Commands
        public DelegateCommand SearchCommand { get; }

        public DelegateCommand SaveCommand { get; }

        /// <summary>
        /// Searches the DIS with the typed names and licence, as the automatic search does.
        /// </summary>
        private void ExecuteSearch()
        {
            var disErrorMessage = string.Empty;
            var disHealthProviders = DisSearchMatchHealthProfessionalHelper.SearchDisHealthProfessionals(new DisProviderDetailRequestDataContract
            {
                Credential = ViewModelFactory.ApplicationContext.ActiveDisCredential,
                ResponsiblePharmacistId = ViewModelFactory.ApplicationContext.PharmacystResponsible.Pharmacyst,
                FirstName = FirstName,
                LastName = LastName,
                ProfessionalLicense = ProfessionalLicense,
                ProfessionalTypeUniqueId = HealthProfessional?.ProfessionalType != null ? HealthProfessional.ProfessionalType.UniqueId : Guid.Empty
            }, ref disErrorMessage);

            RequestNavigate(PrescriberGrid, NavigationRequestType.Navigate, new ViewParameterCollection() { { "AssingBinding", disHealthProviders ?? new DisHealthProviderDetailDataContract[0] } });
            SelectedDisHealthProvider = null;
            DisErrorMessage = disErrorMessage;
        }

        private bool CanExecuteSave()
        {
            return HealthProfessional != null && SelectedDisHealthProvider != null;
        }

        /// <summary>
        /// Links the chosen DIS provider to the prescriber, and answers the licence-missing
        /// notification that opened the view.
        /// </summary>
        private void ExecuteSave()
        {
            DisSearchMatchHealthProfessionalHelper.Save(HealthProfessional.UniqueId, SelectedDisHealthProvider);
            if (_workflowInstanceId.HasValue && _notificationId.HasValue)
            {
                _moduleWorkflowProxy.Value.ManageDisLicenseMissingNotification(_workflowInstanceId.Value, _notificationId.Value);
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// The provider picked in the grid is the one the save links.
        /// </summary>
        private void PrescriberSelectionEvent(DisPrescriberGridViewModelSelectionEvent data)
        {
            SelectedDisHealthProvider = data.Argument;
        }
        #endregion
    }
}
