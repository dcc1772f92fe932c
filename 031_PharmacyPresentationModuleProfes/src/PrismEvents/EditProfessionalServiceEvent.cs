/*
 * A Prism event, its own payload type, that hands a professional service to edit together with how
 * to display it.
 */
namespace Pharmacy.Presentation.Module.ProfessionalService.PrismEvents
{
    using System.Collections.Generic;
    using Infrastructure.DataContract.CDM;
    using Microsoft.Practices.Prism.Events;
    using Pharmacy.DataContract.Patient;
    using Pharmacy.DataContract.ProfessionalService;
    using Pharmacy.Presentation.Module.ProfessionalService.ViewModels;

    public class EditProfessionalServiceEvent : CompositePresentationEvent<EditProfessionalServiceEvent>
    {
        public ProfessionalServiceDataContract ProfessionalService { get; set; }
        /// <summary>
        /// The display mode is an enum nested in ProfessionalServiceBaseViewModel, which ties this
        /// event to that view model type.
        /// </summary>
        public ProfessionalServiceBaseViewModel.ProfessionalServiceDisplayMode DisplayMode { get; set; }
        /// <summary>
        /// Each patient card maps to at most one third party, because dictionary keys are unique.
        /// </summary>
        public Dictionary<PatientCardDataContract, ThirdPartyDataContract> PatientThirdParties { get; set; }

        /// <summary>
        /// This parameter will clear the Is Dirty flags of child elements.
        /// </summary>
        public bool ClearDirtyFlags { get; set; }
    }
}
