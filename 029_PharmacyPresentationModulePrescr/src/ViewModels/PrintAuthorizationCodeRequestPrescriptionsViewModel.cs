using System.ComponentModel;
using Infrastructure.Common.Exception;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    /// <summary>
    /// One prescription of a prescriber's group in the authorization code request.
    /// </summary>
    [TypeConverter(typeof(ViewModelConverter<PrintAuthorizationCodeRequestPrescriptionsViewModel, IPrintAuthorizationCodeRequestPrescriptionsViewModel>))]
    public class PrintAuthorizationCodeRequestPrescriptionsViewModel : ContainerViewModel<PrescriptionServiceDataContract>, IPrintAuthorizationCodeRequestPrescriptionsViewModel
    {
        public PrintAuthorizationCodeRequestPrescriptionsViewModel()
            : base(typeof(PrintAuthorizationCodeRequestPrescriptionsViewModel).Name)
        {
        }

        public void SetPrintAuthorizationCodeRequestPrescriptionsData(PrescriptionServiceDataContract prescription)
        {
            Binding = prescription;
            RaisePropertyChanged(string.Empty);
        }

        public RxNumber RxNumber
        {
            get { return GetValue(() => Binding.PrescriptionSpecific.RxNumber); }
        }

        #region Navigation

        /// <summary>
        /// Filled through its Set method, never through navigation.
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
