using System;
using EO.WebBrowser;
using Infrastructure.Client.Security;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ProfessionalService.Enum;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Module.ProfessionalService.Controllers.Interfaces;
using Pharmacy.Presentation.Module.ProfessionalService.PrismEvents;
using Pharmacy.Presentation.Module.ProfessionalService.Views;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Module.ProfessionalService.ViewModels
{
    /// <summary>
    /// The view model for professional pharmacist prescriber.
    /// </summary>
    public class PharmacistPrescriberViewModel : ProfessionalServiceManualWebSiteBaseViewModel
    {
        #region Constructor

        /// <summary>
        /// Constructs a professional pharmacist prescriber view model for the specified parameter.
        /// </summary>
        /// <param name="controller">the controller.</param>
        public PharmacistPrescriberViewModel(Func<IProfessionalServiceBaseController> controller) : base(controller, typeof(PharmacistPrescriberViewModel).Name)
        {
            // The subscription lives for the life of this view model, so every instance that is
            // created reacts to each create pharmacist prescriber event.
            EventManager.Subscribe<CreatePharmacistPrescriberEvent>(OnCreatePharmacistPrescriberEvent);
        }

        #endregion

        #region Methods

        /// <summary>
        /// OnCreatePharmacistPrescriberEvent method.
        /// </summary>
        /// <param name="createRefusalEvent">The create pharmacist prescriber event.</param>
        void OnCreatePharmacistPrescriberEvent(CreatePharmacistPrescriberEvent createRefusalEvent)
        {
            // Publish StartProfessionalServicesEvent
            EventManager.Publish(new StartProfessionalServicesEvent());


            // Publish CreateProfessionalServiceEvent event
            EventManager.Publish(new CreateProfessionalServiceEvent
            {
                ServiceType = createRefusalEvent.ServiceType,
                RxNumber = createRefusalEvent.RxNumber,
                ServiceSubtype = createRefusalEvent.ServiceSubtype
            });
        }
        #endregion

        #region Override

        /// <summary>
        /// Get the professional service type. It will be to known which professional service will be prepared.
        /// </summary>
        protected internal override ProfessionalServiceType? ProfessionalServiceType
        {
            // This fixed value is what ties this screen to the pharmacist prescriber service when
            // the base class prepares the service.
            get
            {
                return Infrastructure.DataContract.ProfessionalService.Enum.ProfessionalServiceType.PharmacistPrescriber;
            }
        }

        /// <summary>
        /// Overridden to Resolve the morepg site associated with the preferred environment.
        /// <seealso cref="IProfessionalServiceWebSiteBaseViewModel.ProfessionalServiceUrl" />
        /// </summary>
        protected internal override string ProfessionalServiceUrl
        {
            get
            {
                var baseURL = ViewModelFactory.ApplicationContext
                    .GetConfiguration<string>(ConfigurationProperty.RxVigilanceBaseUrlCyvivexServer);
                // This page lives in its own folder, unlike the other service pages, which sit
                // directly under Website.
                return baseURL + "Website/PharmacistPrescriber/_loi41.htm";
            }
        }

        /// <summary>
        /// The credentials are taken for the OldPharmacistPrescriberProfessionalService link type, so this page is
        /// opened with the headers for that link type.
        /// </summary>
        protected override AuthorizationHeader GetAuthorizationHeader()
        {
            return ViewModelFactory.ApplicationContext.GetAuthorizationHeader(Infrastructure.DataContract.Enum.BrowserTypeLink.OldPharmacistPrescriberProfessionalService);
        }

        #endregion
    }
}
