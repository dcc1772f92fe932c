/*
 * Drives the work-order toggle in the shell: whether it is shown, checked and flagged as having
 * work orders, plus the command that opens work orders. Subscriptions made in the constructor feed
 * every update. View activation sets the checked state, a patient header refresh recomputes the
 * raw visibility flag, and that refresh or the closing of certain ribbon popups re-queries the
 * active patient's work order ids. RefreshIndicator also re-announces IsVisible, IsChecked and
 * CurrentState and re-queries the command, which is how a header refresh reaches the bindings.
 */
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Image;
using Pharmacy.Presentation.Composite;
using System;
using Pharmacy.DataContract.Transaction;
using Microsoft.Practices.Prism.Commands;
using CommonServiceLocator;
using Pharmacy.DataContract;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Module.Patient.Controllers;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using System.Windows;
using System.Linq.Expressions;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.Workflow;
namespace Pharmacy.Presentation.Module.Patient.CompositeViewModels
{
    public class ShellWorkOrderViewModel : CompositeViewModel
    {
        /// <summary>
        /// Built from its factory on first access, which happens through IsVisible once _isVisible
        /// is true, or through OnShowWorkOrders.
        /// </summary>
        private readonly Lazy<IWorkflowClientController> _workflowClientController;

        private IWorkflowClientController WorkflowClientController
        {
            get
            {
                return _workflowClientController.Value;
            }
        }

        /// <summary>
        /// Only touched inside RefreshIndicator's guarded branch, so it is not created while the
        /// toggle is hidden or no patient is active.
        /// </summary>
        private readonly Lazy<IPatientWorkOrderController> _patientWorkOrderController;

        private IPatientWorkOrderController PatientWorkOrderController
        {
            get
            {
                return _patientWorkOrderController.Value;
            }
        }

        #region Properties

        /// <summary>
        /// ViewActivateEventRaised writes this field directly and raises the change notification
        /// itself.
        /// </summary>
        bool _isChecked = false;

        public bool IsChecked
        {
            get
            {
                return _isChecked;
            }
            set
            {
                if (_isChecked != value)
                {
                    _isChecked = value;
                    RaisePropertyChanged(() => IsChecked);
                }
            }
        }

        ViewportIdType _currentState = ViewportIdType.None;

        public ViewportIdType CurrentState
        {
            get
            {
                return _currentState;
            }
            set
            {
                if (_currentState != value)
                {
                    _currentState = value;
                    RaisePropertyChanged(() => CurrentState);
                }
            }
        }

        /// <summary>
        /// Raw result of the last header refresh; IsVisible layers the workflow and work-order
        /// conditions on top.
        /// </summary>
        bool _isVisible = false;

        public bool IsVisible
        {
            get
            {
                // All four conditions must hold, and evaluation stops at the first false one. With
                // _isVisible false, neither the workflow controller nor the application context is
                // consulted. There is no setter, so bindings see changes through the
                // RaisePropertyChanged call in RefreshIndicator.
                return _isVisible
                       && WorkflowClientController.CurrentMasterWorkflowDataContext != null
                       && WorkflowClientController.CurrentMasterWorkflowDataContext.WorkflowType == Infrastructure.DataContract.Workflow.WorkflowType.MedicInspection
                       && this.ViewModelFactory.ApplicationContext.IsWorkOrderActive();
            }
        }

        bool _hasIndicator = false;

        public bool HasIndicator
        {
            get
            {
                return _hasIndicator;
            }
            set
            {
                if (_hasIndicator != value)
                {
                    _hasIndicator = value;
                    RaisePropertyChanged(() => HasIndicator);
                }
            }
        }

        public DelegateCommand ShowWorkOrdersCommand { get; private set; }

        /// <summary>
        /// Enabled whenever a patient is active, regardless of IsVisible. It is re-evaluated each
        /// time RaiseCanExecuteChanged runs.
        /// </summary>
        private bool CanShowWorkOrders()
        {
            return ViewModelFactory.ApplicationContext.ActivePatient != null;
        }

        private void OnShowWorkOrders()
        {
            // CurrentState is set here directly rather than being left for a view activation event
            // to update.
            WorkflowClientController.StartWorkOrders();
            CurrentState = ViewportIdType.WorkOrders;
        }

        #endregion //Properties

        #region Constructors

        public ShellWorkOrderViewModel(Func<IWorkflowClientController> workflowClientControllerFactory,  Func<IPatientWorkOrderController> patientWorkOrderControllerFactory)
            : base(typeof(ShellWorkOrderViewModel).Name)
        {
            _workflowClientController = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);
            _patientWorkOrderController = new Lazy<IPatientWorkOrderController>(patientWorkOrderControllerFactory);

            ShowWorkOrdersCommand = new DelegateCommand(OnShowWorkOrders, CanShowWorkOrders);

            EventManager.Subscribe<ViewActivateEvent>(ViewActivateEventRaised);
            EventManager.Subscribe<RefreshPatientDetailHeaderEvent>(RefreshPatientDetailHeader);
            // Refreshes the indicator when one of three popup types closes (Show is false).
            // Opening any popup, or closing a popup of another type, is ignored.
            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                if (!e.Show &&
                    (e.SmartPopupType == Infrastructure.DataContract.Enum.ShellRibbonMenuSmartPopupType.Refraction ||
                    e.SmartPopupType == Infrastructure.DataContract.Enum.ShellRibbonMenuSmartPopupType.SpecialTest ||
                    e.SmartPopupType == Infrastructure.DataContract.Enum.ShellRibbonMenuSmartPopupType.PrintRefillAuthorization))
                {
                    RefreshIndicator();
                }
            });
        }

        #endregion //Constructors

        #region Event Handlers

        private void ViewActivateEventRaised(ViewActivateEvent eventArg)
        {
            // True exactly when the activated view key matches the work orders view; any other key
            // unchecks the toggle.
            _isChecked = eventArg.ViewKey == ViewportViews.WorkOrdersView.ToString();

            CurrentState = GetCurrentState(eventArg.ViewKey);
            RaisePropertyChanged(() => IsChecked);

            ShowWorkOrdersCommand.RaiseCanExecuteChanged();
        }

        private void RefreshPatientDetailHeader(RefreshPatientDetailHeaderEvent obj)
        {
            // Unlike the lab test toggle, there is no patient capability check here: a loaded
            // patient with a non-empty id is enough.
            _isVisible = obj != null
                        && obj.PatientDataContract != null
                        && obj.PatientDataContract.UniqueId != Guid.Empty
                        && obj.IsLoaded;            

            // Must follow the assignment, since RefreshIndicator reads IsVisible and also
            // announces it to bindings.
            RefreshIndicator();
        }

        private void RefreshIndicator()
        {
            // When the toggle is hidden or no patient is active, the query is skipped, but the
            // notifications below still run.
            if (IsVisible && ViewModelFactory.ApplicationContext.ActivePatient != null)
            {
                GetPatientWorkOrdersRequestDataContract request = new GetPatientWorkOrdersRequestDataContract()
                {
                    PatientUniqueId = ViewModelFactory.ApplicationContext.ActivePatient.UniqueId
                };
                // The result arrives through the callback, and only whether the list has entries
                // is kept.
                PatientWorkOrderController.GetPatientWorkOrderUniqueIdsAsync(request, (List<Guid> workOrderUniqueIds) =>
                {
                    // A null list counts as no work orders: null or empty gives false, while a
                    // list holding one id gives true.
                    HasIndicator = workOrderUniqueIds != null && workOrderUniqueIds.Any();
                });
            }

            // Raised on every call so that header refreshes, which do not raise these
            // notifications themselves, still update the bindings and the command's enabled state.
            RaisePropertyChanged(() => IsVisible);
            RaisePropertyChanged(() => IsChecked);
            RaisePropertyChanged(() => CurrentState);
            ShowWorkOrdersCommand.RaiseCanExecuteChanged();
        }
        #endregion
    }
}
