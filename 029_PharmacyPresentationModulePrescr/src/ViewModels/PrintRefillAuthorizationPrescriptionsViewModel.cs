using System.ComponentModel;
using System.Linq;
using Infrastructure.Common.Exception;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    /// <summary>
    /// One prescription of a prescriber's group in the refill authorization, with the electronic
    /// refill authorization request that already stands for it, if any.
    /// </summary>
    [TypeConverter(typeof(ViewModelConverter<PrintRefillAuthorizationPrescriptionsViewModel, IPrintRefillAuthorizationPrescriptionsViewModel>))]
    public class PrintRefillAuthorizationPrescriptionsViewModel : ContainerViewModel<PrescriptionServiceDataContract>, IPrintRefillAuthorizationPrescriptionsViewModel
    {
        private TorsaTroERarPrescriptionHeaderResponseDataContract _existingRequest;

        public PrintRefillAuthorizationPrescriptionsViewModel()
            : base(typeof(PrintRefillAuthorizationPrescriptionsViewModel).Name)
        {
        }

        public void SetPrintRefillAuthorizationPrescriptionsBinding(PrescriptionServiceDataContract prescriptionParameter)
        {
            Binding = prescriptionParameter;
            RaisePropertyChanged(string.Empty);
        }

        /// <summary>
        /// Keeps the request listed for this row's prescription (the list is read by prescription
        /// id, as the parameters screen asks for it).
        /// </summary>
        public void SetParameterExistingRequestData(TorsaTroListERarPrescriptionResponseDataContract torsaTroErarPrescription)
        {
            ExistingRequest = torsaTroErarPrescription?.ListErarPrescription == null || Binding?.PrescriptionSpecific == null
                ? null
                : torsaTroErarPrescription.ListErarPrescription.FirstOrDefault(e => e.PrescriptionUniqueId == Binding.PrescriptionSpecific.UniqueId);
        }

        public RxNumber RxNumber
        {
            get { return GetValue(() => Binding.PrescriptionSpecific.RxNumber); }
        }

        public TorsaTroERarPrescriptionHeaderResponseDataContract ExistingRequest
        {
            get { return _existingRequest; }
            private set
            {
                _existingRequest = value;
                RaisePropertyChanged(() => ExistingRequest);
                RaisePropertyChanged(() => HasExistingRequest);
            }
        }

        public bool HasExistingRequest
        {
            get { return ExistingRequest != null; }
        }

        #region Navigation

        /// <summary>
        /// Filled through its Set methods, never through navigation.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        #endregion
    }
}
