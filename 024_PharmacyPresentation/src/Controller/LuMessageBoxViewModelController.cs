/*
 * Forwards product reads to the CDM service client, calling the injected factory once per call.
 */
using System;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.Proxy;

namespace Pharmacy.Presentation.Controller
{
    public class LuMessageBoxViewModelController : ILuMessageBoxViewModelController
    {
        /// <summary>
        /// A factory rather than a client, so each call asks for its own client instead of holding
        /// one for the controller's lifetime.
        /// </summary>
        protected readonly Func<IPharmacyCdmServiceSimpleClient> CdmClient;

        public LuMessageBoxViewModelController(Func<IPharmacyCdmServiceSimpleClient> cdmClient)
        {
            CdmClient = cdmClient;
        }

        public ProductDataContract[] ReadListOfProducts(GuidListDataContract arg)
        {
            // The product id list is passed through unchanged, and the service's array is returned
            // as is.
            return CdmClient().ReadListOfProducts(arg);
        }

        public ProductDataContract ReadProduct(Guid productUniqueId)
        {
            return CdmClient().ReadProduct(productUniqueId);
        }
    }
}
