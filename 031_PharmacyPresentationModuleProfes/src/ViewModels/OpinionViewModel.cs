using System;
using System.Net;
using EO.WebBrowser;
using Infrastructure.Common.Converter;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ProfessionalService.Enum;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Module.ProfessionalService.Controllers.Interfaces;
using Pharmacy.Presentation.Module.ProfessionalService.Views;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Module.ProfessionalService.ViewModels
{
    /// <summary>
    /// The view model for opinion.
    /// </summary>
    public class OpinionViewModel : ProfessionalServiceManualWebSiteBaseViewModel
    {
        #region Constructor

        /// <summary>
        /// Constructs an opinion view model for the specified parameter.
        /// </summary>
        /// <param name="controller">the controller.</param>
        public OpinionViewModel(Func<IProfessionalServiceBaseController> controller) : base(controller, typeof(OpinionViewModel).Name)
        {

        }

        #endregion

        #region Override methods

        /// <summary>
        /// Get the professional service type. It will be to known which professional service will be prepared.
        /// </summary>
        protected internal override ProfessionalServiceType? ProfessionalServiceType
        {
            get
            {
                return Infrastructure.DataContract.ProfessionalService.Enum.ProfessionalServiceType.Opinion;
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
                return baseURL + "Website/sc_opinion.htm";
            }
        }

        protected override Infrastructure.Client.Security.AuthorizationHeader GetAuthorizationHeader()
        {
            return ViewModelFactory.ApplicationContext.GetAuthorizationHeader(Infrastructure.DataContract.Enum.BrowserTypeLink.OldProfessionalServiceOpinion);
        }

        /// <summary>
        /// Insert the returned output information to the rich text box when we should print the the opinion tehn we consider the MasterPrint value as a master print.
        /// </summary>
        /// <param name="doc">The whole document.</param>
        /// <param name="payload">The returned payload.</param>
        protected internal override bool InsertReturnedOuputInformation(EO.Wpf.WebControl doc, string payload)
        {
            // An empty or null payload inserts nothing and still reports success by returning
            // true.
            if (!string.IsNullOrEmpty(payload))
            {
                string masterPrint;
                // The payload is turned into key/value pairs. Only MasterPrint is read from it. If
                // that key is missing, masterPrint stays null and the base method gets the
                // HtmlDecode result of null.
                DataInterchangeFormatConverter.ToExpando(payload).TryGetValue("MasterPrint", out masterPrint);
                // The stored value is HTML encoded, so it is decoded first; for example
                // "&lt;b&gt;" turns into "<b>" before it goes into the document.
                return base.InsertReturnedOuputInformation(doc, WebUtility.HtmlDecode(masterPrint));
            }
            return true;
            
        }
        #endregion
    }
}
