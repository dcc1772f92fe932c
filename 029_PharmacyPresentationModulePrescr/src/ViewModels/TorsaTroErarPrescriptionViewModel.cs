/*
 * Shows a TorsaTro eRar prescription header and, on request, fetches and opens the full eRar
 * detail. A caller fills it through SetTorsaTroErarPrescriptionData, which stores the header as
 * Binding and re-notifies every property and DisplayCommand. The read-only properties format
 * fields of Binding.ERar for display, localizing urgency and state from their enums.
 * DisplayCommand asks TorsaTroController for the eRar asynchronously, and the callback raises
 * events that refresh the response and show the detail.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Resources;
using Infrastructure.Common.Exception;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Interface;
using Infrastructure.WPF.ViewModelService;
using Infrastructure.WPF.ViewModelService.Event;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.DataContract.TorsaTro.Enum;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.Presentation.TorsaTro.Container.Event;
using Pharmacy.Presentation.TorsaTro.Container.Event.Argument;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewModelService.Persistence;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.Workflow;
using Pharmacy.Presentation.Module.Prescription.ViewModels;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    [TypeConverter(typeof(ViewModelConverter<TorsaTroErarPrescriptionViewModel, ITorsaTroErarPrescriptionViewModel>))]
    public class TorsaTroErarPrescriptionViewModel : ContainerViewModel<TorsaTroERarPrescriptionHeaderResponseDataContract>, ITorsaTroErarPrescriptionViewModel, IPersistenceService<TorsaTroERarPrescriptionHeaderResponseDataContract>, IPersistenceService
    {
        protected readonly ITorsaTroController TorsaTroController;
        private readonly Lazy<IWorkflowClientController> _workflowClientControllerFactory;

        public DelegateCommand DisplayCommand { get; private set; }

        protected IWorkflowClientController WorkflowClientController
        {
            get
            {
                return _workflowClientControllerFactory.Value;
            }
        }

        public TorsaTroErarPrescriptionViewModel(Func<IWorkflowClientController> workflowClientControllerFactory, ITorsaTroController torsaTroController)
            : base(typeof(TorsaTroErarPrescriptionViewModel).Name)
        {
            _workflowClientControllerFactory = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);
            TorsaTroController = torsaTroController;
            DisplayCommand = new DelegateCommand(DisplayERar, CanDisplayERar);
        }

        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            // An empty property name tells bindings that all properties changed, so localized
            // texts such as Urgency, State and the title are read again in the new culture.
            RaisePropertyChanged(string.Empty);
        }

        private bool CanDisplayERar()
        {
            // The command is enabled only when a header with an ERar is loaded, since
            // DisplayERar reads Binding.ERar.ERarOid.
            return Binding != null && Binding.ERar != null;
        }

        private void DisplayERar()
        {
            // The result comes back through DisplayERarCallBack rather than being returned here.
            TorsaTroController.GetERarAsync(Binding.ERar.ERarOid, DisplayERarCallBack);
        }

        private void DisplayERarCallBack(TorsaTroGetERarResponseDataContract torsaTroGetERarResponse)
        {
            // The refresh event is raised before the detail event, and both carry the same
            // response; the detail argument has IsOpen set to true.
            Raise(new TorsaTroViewModelEvent.RefreshResponseEvent(this, torsaTroGetERarResponse));
            Raise(new TorsaTroViewModelEvent.ShowERarDetailEvent(this, new ShowERarDetailArgument { IsOpen = true, ERarDetail = torsaTroGetERarResponse }));
        }

        public void SetTorsaTroErarPrescriptionData(TorsaTroERarPrescriptionHeaderResponseDataContract torsaTroERarPrescriptionHeader)
        {
            // Active is off and Loading is on while the header is swapped, and dirty flags are
            // cleared first; both flags are restored once Load returns.
            Active = false;
            Loading = true;
            this.ClearDirtyFlags();

            Load(torsaTroERarPrescriptionHeader);

            Active = true;
            Loading = false;
        }

        private void Load(TorsaTroERarPrescriptionHeaderResponseDataContract parameter)
        {
            Binding = parameter;
            // Every property derives from Binding, so all are re-notified at once. The command is
            // re-evaluated because CanDisplayERar depends on Binding.ERar.
            RaisePropertyChanged(string.Empty);
            DisplayCommand.RaiseCanExecuteChanged();
        }

        public string InitialPrescriptor
        {
            get
            {
                return GetValue(() => Binding.ERar.RequestPhysician.FullName());
            }
        }

        public DateTime? LastModified
        {
            get
            {
                // Unlike the other properties, this one checks for a missing header or eRar itself
                // and yields null in either case.
                return Binding != null && Binding.ERar != null ? Binding.ERar.LastStateChange : (DateTime?)null;
            }
        }

        public string Urgency
        {
            get
            {
                return GetValue(() => EnumHelper<TorsaTroERarUrgency>.GetLocalizedText(Binding.ERar.Urgency));
            }
        }

        public string State
        {
            get
            {
                return GetValue(() => EnumHelper<TorsaTroERarState>.GetLocalizedText(Binding.ERar.State));
            }
        }

        public void AssignDataContext(ref TorsaTroERarPrescriptionHeaderResponseDataContract dataContract)
        {
            // Hands the current header back to the caller through the ref parameter.
            dataContract = GetValue(() => Binding);
        }

        public string TitleERarPrescriptionText
        {
            get
            {
                // The Request type shows the request title; any other type shows the answer title.
                return GetValue(() => Binding.ERarPrescriptionType == TorsaTroERarPrescriptionType.Request
                    ? Resources.TorsaTroErarPrescriptionViewModel.TitleERarPrescriptionTypeRequestText
                    : Resources.TorsaTroErarPrescriptionViewModel.TitleERarPrescriptionTypeAnswerText);
            }
        }

        /// <summary>
        /// Navigation into this view model is not supported; it is filled only through
        /// SetTorsaTroErarPrescriptionData.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }
    }
}
