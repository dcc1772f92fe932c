using System;
using System.Collections.ObjectModel;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Module.Transaction.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Transaction.ViewModels;
using Pharmacy.Presentation.TorsaTro.Container.Event;
using Pharmacy.Presentation.TorsaTro.Interface;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Module.Transaction.CompositeViewModels
{
    /// <summary>
    /// Window of one patient's electronic renewal requests (eRAR), opened from the patient's eRAR
    /// notification: the requests listed by the transaction controller, one tree item each, and the
    /// detail of the one displayed.
    /// </summary>
    public class ERarPopupWindowViewModel : CompositeViewModel
    {
        #region Fields

        private readonly Lazy<ITransactionController> _transactionController;
        private readonly Lazy<IWorkflowClientController> _workflowClientController;
        private readonly Lazy<IErarDetailViewModel> _erarDetailViewModel;
        private readonly Lazy<ITorsaTroErrorViewModel> _torsaTroErrorViewModel;
        private readonly Guid _patientUniqueId;
        private ERarTreeItemViewModel _selectedERar;
        private bool _isErarDetailOpen;

        #endregion

        #region Constructor

        public ERarPopupWindowViewModel(Func<ITransactionController> transactionControllerFactory, Func<IWorkflowClientController> workflowClientControllerFactory, Guid patientUniqueId)
            : base(typeof(ERarPopupWindowViewModel).Name)
        {
            _transactionController = new Lazy<ITransactionController>(transactionControllerFactory);
            _workflowClientController = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);
            _erarDetailViewModel = GetViewModelFactory<IErarDetailViewModel>();
            _torsaTroErrorViewModel = GetViewModelFactory<ITorsaTroErrorViewModel>(true);
            _patientUniqueId = patientUniqueId;

            ERars = new ObservableCollection<ERarTreeItemViewModel>();
            CloseCommand = new DelegateCommand(() => RequestClose?.Invoke());

            Subscribe<TorsaTroViewModelEvent.ShowERarDetailEvent>(ErarDetailViewModel, OnShowERarDetail);
            Subscribe<TorsaTroViewModelEvent.RefreshERarEvent>(ErarDetailViewModel, e => LoadERars());
            Subscribe<TorsaTroViewModelEvent.RefreshResponseEvent>(ErarDetailViewModel, e => TorsaTroErrorViewModel.RefreshResponse(e.Argument));
            Subscribe<TorsaTroViewModelEvent.PrintERarDetailEvent>(ErarDetailViewModel, e => WorkflowClientController.StartPrintErarDetail(e.Argument));

            LoadERars();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Raised to close the window (the view closes itself).
        /// </summary>
        public event Action RequestClose;

        public DelegateCommand CloseCommand { get; private set; }

        public ObservableCollection<ERarTreeItemViewModel> ERars { get; private set; }

        public ERarTreeItemViewModel SelectedERar
        {
            get { return _selectedERar; }
            set
            {
                _selectedERar = value;
                RaisePropertyChanged(() => SelectedERar);
            }
        }

        public IErarDetailViewModel ErarDetailViewModel
        {
            get { return _erarDetailViewModel.Value; }
        }

        /// <summary>
        /// The error of the eRAR detail's last close or send (none when it succeeded).
        /// </summary>
        public ITorsaTroErrorViewModel TorsaTroErrorViewModel
        {
            get { return _torsaTroErrorViewModel.Value; }
        }

        public bool IsErarDetailOpen
        {
            get { return _isErarDetailOpen; }
            set
            {
                _isErarDetailOpen = value;
                RaisePropertyChanged(() => IsErarDetailOpen);
            }
        }

        private ITransactionController TransactionController
        {
            get { return _transactionController.Value; }
        }

        private IWorkflowClientController WorkflowClientController
        {
            get { return _workflowClientController.Value; }
        }

        #endregion

        #region Methods

        private void LoadERars()
        {
            TransactionController.ListERarAsync(_patientUniqueId, LoadERarsCallback);
        }

        private void LoadERarsCallback(TorsaTroListERarResponseDataContract eRars)
        {
            ERars.Clear();
            SelectedERar = null;

            if (eRars?.ListErar == null)
            {
                return;
            }

            foreach (var eRar in eRars.ListErar)
            {
                var treeItem = new ERarTreeItemViewModel(eRar, TransactionController);
                Subscribe<TorsaTroViewModelEvent.ShowERarDetailEvent>(treeItem, OnShowERarDetail);
                ERars.Add(treeItem);
            }
        }

        private void OnShowERarDetail(TorsaTroViewModelEvent.ShowERarDetailEvent e)
        {
            IsErarDetailOpen = e.Argument.IsOpen;
            if (e.Argument.IsOpen)
            {
                RequestNavigate(ErarDetailViewModel, NavigationRequestType.Navigate, new ViewParameterCollection { { "Binding", e.Argument.ERarDetail } });
            }
        }

        #endregion
    }
}
