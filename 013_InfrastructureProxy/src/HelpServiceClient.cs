/*
 * WCF proxy for the help service, built on CredentialChannel, whose base supplies the Channel, the
 * Endpoint and the Execute helper. Each IHelpService operation forwards its message contract
 * unchanged to the matching channel operation through Execute. EndPointAddress reads and writes
 * the endpoint address directly.
 */
using System;
using Infrastructure.Common.Interfaces;
using Infrastructure.Common.Service;
using Infrastructure.Interface;
using Pharmacy.DataContract.Help;

namespace Infrastructure.Proxy
{
    internal class HelpServiceClient : CredentialChannel<IHelpServiceClientChannel>, IEndPointAddress, IHelpService,
        IRequestResponseService
    {
        #region Constructors

        /// <summary>
        /// Both dependencies go straight to the base class; this type keeps no state of its own.
        /// </summary>
        public HelpServiceClient(Func<IServiceCallManager> serviceCallManagerFactory,
            IServiceCredentialProvider serviceCredential) : base(serviceCallManagerFactory, serviceCredential)
        {
        }

        #endregion Constructors

        #region IEndPointAddress

        public System.ServiceModel.EndpointAddress EndPointAddress
        {
            get { return Endpoint.Address; }
            set { Endpoint.Address = value; }
        }

        #endregion IEndPointAddress

        #region IHelpService

        public HelpServiceAllUrlContractResponse GetAllHelpUrls(HelpServiceMessageContract request)
        {
            return Execute(Channel.GetAllHelpUrls, request);
        }

        public HelpServiceMessageContractResponse GetHelpUrl(HelpServiceMessageContract request)
        {
            return Execute(Channel.GetHelpUrl, request);
        }

        #endregion IHelpService
    }
}
