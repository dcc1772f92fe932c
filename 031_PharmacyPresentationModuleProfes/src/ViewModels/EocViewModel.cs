using EO.WebBrowser;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ProfessionalService.Enum;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Module.ProfessionalService.Controllers.Interfaces;
using Pharmacy.Presentation.Module.ProfessionalService.Views;
using Pharmacy.Presentation.ViewModel;
using System;

namespace Pharmacy.Presentation.Module.ProfessionalService.ViewModels
{
    /// <summary>
    /// The view model for cognitive service of pharmacy.
    /// </summary>
    public class EocViewModel : ProfessionalServiceManualWebSiteBaseViewModel
    {
        #region Constructor

        /// <summary>
        /// Constructs a cognitive service of pharmacy view model for the specified parameter.
        /// </summary>
        /// <param name="controller">the controller.</param>
        public EocViewModel(Func<IProfessionalServiceBaseController> controller) : base(controller, typeof(EocViewModel).Name)
        {

        }

        #endregion

        #region Override methods

        /// <summary>
        /// Get the professional service type. It will be to known which professional service will be prepared.
        /// </summary>
        protected internal override ProfessionalServiceType? ProfessionalServiceType
        {
            // This fixed type is what links the cognitive service screen to
            // EffectCouteurOrdonance.
            get
            {
                return Infrastructure.DataContract.ProfessionalService.Enum.ProfessionalServiceType.EmergencyOralContraception;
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
                // The page path is added straight onto the configured base URL, so that value has
                // to end with a slash.
                var baseURL = ViewModelFactory.ApplicationContext
                    .GetConfiguration<string>(ConfigurationProperty.RxVigilanceBaseUrlCyvivexServer);
                return baseURL + "Website/sc_cou.htm";
            }
        }

        /// <summary>
        /// The credentials come from the HtmCognitiveService link type, which is a different one
        /// from the other screens.
        /// </summary>
        protected override Infrastructure.Client.Security.AuthorizationHeader GetAuthorizationHeader()
        {
            return ViewModelFactory.ApplicationContext.GetAuthorizationHeader(Infrastructure.DataContract.Enum.BrowserTypeLink.OldProfessionalServiceEoc);
        }

        #endregion
    }
}
