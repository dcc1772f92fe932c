/*
 * Starts a refusal professional service when a CreateRefusalEvent arrives. The constructor
 * subscribes to that event. The handler stores the event and checks that its service type is
 * Refusal. It then calls the RefreshViewModel hook and publishes a StartProfessionalServicesEvent
 * followed by a CreateProfessionalServiceEvent that copies the event's fields. The URL and
 * authorization-header overrides serve the website base class.
 */
using System;
using Infrastructure.DataContract.ProfessionalService.Enum;
using Pharmacy.Presentation.Module.ProfessionalService.Controllers.Interfaces;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Module.ProfessionalService.PrismEvents;

namespace Pharmacy.Presentation.Module.ProfessionalService.ViewModels
{
    public class RefusalViewModel : ProfessionalServiceManualWebSiteBaseViewModel
    {
        /// <summary>
        /// Assigned before validation, so it holds the last event received even when that event is
        /// not a refusal.
        /// </summary>
        protected internal CreateRefusalEvent CreateRefusalEventData;

        public RefusalViewModel(Func<IProfessionalServiceBaseController> controller) : base(controller, typeof(RefusalViewModel).Name)
        {
            EventManager.Subscribe<CreateRefusalEvent>(OnCreateRefusalEvent);
        }

        private void OnCreateRefusalEvent(CreateRefusalEvent createRefusalEvent)
        {
            CreateRefusalEventData = createRefusalEvent;
            // Events of any other service type are ignored apart from being stored. Subclasses can
            // widen this by overriding ValidateServiceType.
            if (ValidateServiceType(createRefusalEvent))
            {
                RefreshViewModel();
                CreateProfessionalService(createRefusalEvent);
            }
        }

        private void CreateProfessionalService(CreateRefusalEvent createRefusalEvent)
        {
            // The start event is published before the create event, and every field of the create
            // event is copied one to one from the received event.
            EventManager.Publish(new StartProfessionalServicesEvent());
            EventManager.Publish(new CreateProfessionalServiceEvent
            {
                ServiceType = createRefusalEvent.ServiceType,
                ProductUniqueId = createRefusalEvent.ProductUniqueId,
                HealthProfessionalUniqueId = createRefusalEvent.HealthProfessionalUniqueId,
                PrescriptionUniqueId = createRefusalEvent.PrescriptionUniqueId,
                RxNumber = createRefusalEvent.RxNumber,
                IsElectronicRx = createRefusalEvent.IsElectronicRx,
                DisHealthProfessional = createRefusalEvent.DisHealthProfessional,
                DisProduct = createRefusalEvent.DisProduct,
                DisRxNumber = createRefusalEvent.DisRxNumber,
                IsDisRx = createRefusalEvent.IsDisRx,
                ServiceSubtype = createRefusalEvent.ServiceSubtype
            });
        }

        protected virtual bool ValidateServiceType(CreateRefusalEvent createRefusalEvent)
        {
            return createRefusalEvent.ServiceType == Infrastructure.DataContract.ProfessionalService.Enum.ProfessionalServiceType.Refusal;
        }

        /// <summary>
        /// Empty hook that runs before the service events are published; subclasses override it to
        /// reset their state.
        /// </summary>
        protected internal virtual void RefreshViewModel()
        {

        }

        protected internal override ProfessionalServiceType? ProfessionalServiceType => Infrastructure.DataContract.ProfessionalService.Enum.ProfessionalServiceType.Refusal;

        /// <summary>
        /// Built by plain concatenation, so no separator is added between the configured base URL
        /// and the page path.
        /// </summary>
        protected internal override string ProfessionalServiceUrl => ViewModelFactory.ApplicationContext.GetConfiguration<string>(Infrastructure.DataContract.Enum.ConfigurationProperty.RxVigilanceBaseUrlCyvivexServer) + @"Website/sc_refus.htm";

        protected override Infrastructure.Client.Security.AuthorizationHeader GetAuthorizationHeader()
        {
            return ViewModelFactory.ApplicationContext.GetAuthorizationHeader(Infrastructure.DataContract.Enum.BrowserTypeLink.OldProfessionalServiceRefusal);
        }
    }
}
