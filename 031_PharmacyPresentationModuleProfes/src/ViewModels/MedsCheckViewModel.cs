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
    /// The view model for med check.
    /// </summary>
    public class MedsCheckViewModel:ProfessionalServiceManualWebSiteBaseViewModel
    {
        #region Constructor

        /// <summary>
        /// Constructs a med check view model for the specified parameter.
        /// </summary>
        /// <param name="controller">the controller.</param>
        public MedsCheckViewModel(Func<IProfessionalServiceBaseController> controller) : base(controller, typeof(MedsCheckViewModel).Name)
        {

        }

        #endregion

        #region Override methods

        /// <summary>
        /// Get the professional service type. It will be to known which professional service will be prepared.
        /// </summary>
        protected internal override ProfessionalServiceType? ProfessionalServiceType
        {
            // The meds check screen reports itself as the RxReview service type.
            get
            {
                return Infrastructure.DataContract.ProfessionalService.Enum.ProfessionalServiceType.MedsCheck;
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
                // There is no separator between the base URL and the page path, so the configured
                // value has to end with a slash.
                var baseURL = ViewModelFactory.ApplicationContext
                    .GetConfiguration<string>(ConfigurationProperty.RxVigilanceBaseUrlCyvivexServer);
                return baseURL + "Website/sc_RxReview.htm";
            }
        }

        /// <summary>
        /// Each service page asks for the authorization header of its own link type, which here is
        /// HTMmedsCheck.
        /// </summary>
        protected override Infrastructure.Client.Security.AuthorizationHeader GetAuthorizationHeader()
        {
            return ViewModelFactory.ApplicationContext.GetAuthorizationHeader(Infrastructure.DataContract.Enum.BrowserTypeLink.OldProfessionalServiceMedCheck);
        }

        #endregion
    }
}
