/*
 * Forwards a set of delete calls from the client to the ICdmService proxy held in _client, with
 * one public method per remote operation, each taking a single Guid and returning a Guid. Each
 * method follows the same sequence. It returns default(Guid) at once if the shared
 * _userContextSensitive is not active, lets ServiceRepair.AutoRepair work on _client and
 * _container, then runs the remote operation through ServiceRepair.Execute with a request whose
 * only filled field is UniqueId. After the call it reads IsActive again and drops the response if
 * the context went inactive in the meantime; otherwise it returns the UniqueId the service sent
 * back.
 */
using Infrastructure.Common.Context;
using Infrastructure.Common.Service;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Message;
using Infrastructure.Interface;

namespace Infrastructure.Proxy
{
    public partial class CdmServiceSimpleClient : ICdmServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        /// <summary>
        /// Sends uniqueId to the DeletePrice operation and returns the UniqueId carried in the
        /// response's DataContract, not the argument, so the caller gets whatever identifier the
        /// service puts in its answer.
        /// </summary>
        public System.Guid DeletePrice(System.Guid uniqueId)
        {
            // Checked before any repair or remote work, so an inactive user context costs no
            // service call and simply yields default(Guid).
            if (!_userContextSensitive.IsActive) return default(System.Guid);
            // Because _client is passed by ref, AutoRepair may assign a new instance to it; this
            // runs before the request is built so that the method group _client.DeletePrice on the
            // next line is bound to the instance left after repair.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // Execute also gets _client and _container by ref, so the client may change during the
            // call. The request wraps a fresh DataContractBase with only UniqueId set. The flags
            // are identical in every method of this file: false for AutoRepair and true for
            // Execute.
            var responseData = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<DataContractBase>>(ref _client, _container, _client.DeletePrice, new Request<DataContractBase>
            {
                DataContract = new DataContractBase
                {
                    UniqueId = uniqueId
                }
            }, true);
            // The context is read a second time because it can change while the remote call is in
            // flight; if it is no longer active, the answer is dropped and default(Guid) is
            // returned even though Execute has already returned from the service.
            if (!_userContextSensitive.IsActive) return default(System.Guid);
            // Example: called with G while the context stays active, the request carries UniqueId
            // = G and the method returns responseData.DataContract.UniqueId, which is whatever
            // Guid the service placed there.
            return responseData.DataContract.UniqueId;
        }
        /// <summary>
        /// Uses the same guard, repair, execute and recheck sequence as DeletePrice, aimed at
        /// DeletePriceByQuantity; only the delegate passed to Execute differs.
        /// </summary>
        public System.Guid DeletePriceByQuantity(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return default(System.Guid);
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var responseData = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<DataContractBase>>(ref _client, _container, _client.DeletePriceByQuantity, new Request<DataContractBase>
            {
                DataContract = new DataContractBase
                {
                    UniqueId = uniqueId
                }
            }, true);
            if (!_userContextSensitive.IsActive) return default(System.Guid);
            return responseData.DataContract.UniqueId;
        }
        /// <summary>
        /// Calls DeletePricingGrid; the result is default(Guid) both when the context was inactive
        /// before the call and when it became inactive during it.
        /// </summary>
        public System.Guid DeletePricingGrid(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return default(System.Guid);
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var responseData = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<DataContractBase>>(ref _client, _container, _client.DeletePricingGrid, new Request<DataContractBase>
            {
                DataContract = new DataContractBase
                {
                    UniqueId = uniqueId
                }
            }, true);
            if (!_userContextSensitive.IsActive) return default(System.Guid);
            return responseData.DataContract.UniqueId;
        }
        /// <summary>
        /// Forwards to DeletePricingPolicy with the same single-field request; no other
        /// DataContractBase member is set, so the service receives only UniqueId.
        /// </summary>
        public System.Guid DeletePricingPolicy(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return default(System.Guid);
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var responseData = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<DataContractBase>>(ref _client, _container, _client.DeletePricingPolicy, new Request<DataContractBase>
            {
                DataContract = new DataContractBase
                {
                    UniqueId = uniqueId
                }
            }, true);
            if (!_userContextSensitive.IsActive) return default(System.Guid);
            return responseData.DataContract.UniqueId;
        }
        /// <summary>
        /// DeleteProduct wrapper; the delegate _client.DeleteProduct is created after AutoRepair
        /// has run, so it targets the client as it stands after repair.
        /// </summary>
        public System.Guid DeleteProduct(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return default(System.Guid);
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var responseData = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<DataContractBase>>(ref _client, _container, _client.DeleteProduct, new Request<DataContractBase>
            {
                DataContract = new DataContractBase
                {
                    UniqueId = uniqueId
                }
            }, true);
            if (!_userContextSensitive.IsActive) return default(System.Guid);
            return responseData.DataContract.UniqueId;
        }
        /// <summary>
        /// Routes uniqueId to DeleteProductCategory and returns the UniqueId from the response
        /// rather than echoing the input locally.
        /// </summary>
        public System.Guid DeleteProductCategory(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return default(System.Guid);
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var responseData = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<DataContractBase>>(ref _client, _container, _client.DeleteProductCategory, new Request<DataContractBase>
            {
                DataContract = new DataContractBase
                {
                    UniqueId = uniqueId
                }
            }, true);
            if (!_userContextSensitive.IsActive) return default(System.Guid);
            return responseData.DataContract.UniqueId;
        }
        /// <summary>
        /// DeleteProductClassification wrapper. None of these methods calls a shared helper, so a
        /// change to the common sequence has to be copied into each method of this file.
        /// </summary>
        public System.Guid DeleteProductClassification(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return default(System.Guid);
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var responseData = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<DataContractBase>>(ref _client, _container, _client.DeleteProductClassification, new Request<DataContractBase>
            {
                DataContract = new DataContractBase
                {
                    UniqueId = uniqueId
                }
            }, true);
            if (!_userContextSensitive.IsActive) return default(System.Guid);
            return responseData.DataContract.UniqueId;
        }
        /// <summary>
        /// Targets DeleteProductConfiguration; the response is typed
        /// Response&lt;DataContractBase&gt;, so only the base UniqueId is read from it.
        /// </summary>
        public System.Guid DeleteProductConfiguration(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return default(System.Guid);
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var responseData = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<DataContractBase>>(ref _client, _container, _client.DeleteProductConfiguration, new Request<DataContractBase>
            {
                DataContract = new DataContractBase
                {
                    UniqueId = uniqueId
                }
            }, true);
            if (!_userContextSensitive.IsActive) return default(System.Guid);
            return responseData.DataContract.UniqueId;
        }
        /// <summary>
        /// Sends the identifier to DeleteProductIdentifier; when _userContextSensitive is inactive
        /// at entry, neither AutoRepair nor Execute is reached.
        /// </summary>
        public System.Guid DeleteProductIdentifier(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return default(System.Guid);
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var responseData = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<DataContractBase>>(ref _client, _container, _client.DeleteProductIdentifier, new Request<DataContractBase>
            {
                DataContract = new DataContractBase
                {
                    UniqueId = uniqueId
                }
            }, true);
            if (!_userContextSensitive.IsActive) return default(System.Guid);
            return responseData.DataContract.UniqueId;
        }
        /// <summary>
        /// Wraps DeleteProductImage with the same generic pair used throughout this file:
        /// Request&lt;DataContractBase&gt; in and Response&lt;DataContractBase&gt; out.
        /// </summary>
        public System.Guid DeleteProductImage(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return default(System.Guid);
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var responseData = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<DataContractBase>>(ref _client, _container, _client.DeleteProductImage, new Request<DataContractBase>
            {
                DataContract = new DataContractBase
                {
                    UniqueId = uniqueId
                }
            }, true);
            if (!_userContextSensitive.IsActive) return default(System.Guid);
            return responseData.DataContract.UniqueId;
        }
        /// <summary>
        /// Calls DeleteProductIngredient; AutoRepair and Execute both receive the same _container
        /// by reference, in that order.
        /// </summary>
        public System.Guid DeleteProductIngredient(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return default(System.Guid);
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var responseData = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<DataContractBase>>(ref _client, _container, _client.DeleteProductIngredient, new Request<DataContractBase>
            {
                DataContract = new DataContractBase
                {
                    UniqueId = uniqueId
                }
            }, true);
            if (!_userContextSensitive.IsActive) return default(System.Guid);
            return responseData.DataContract.UniqueId;
        }
        /// <summary>
        /// Wraps DeleteProductPersonalized. The early return and the late return both produce
        /// default(Guid), so a caller cannot tell from the result alone which of the two checks
        /// stopped it.
        /// </summary>
        public System.Guid DeleteProductPersonalized(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return default(System.Guid);
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var responseData = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<DataContractBase>>(ref _client, _container, _client.DeleteProductPersonalized, new Request<DataContractBase>
            {
                DataContract = new DataContractBase
                {
                    UniqueId = uniqueId
                }
            }, true);
            if (!_userContextSensitive.IsActive) return default(System.Guid);
            return responseData.DataContract.UniqueId;
        }
        /// <summary>
        /// Forwards to DeleteProductSig, following the sequence shown in full at DeletePrice.
        /// </summary>
        public System.Guid DeleteProductSig(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return default(System.Guid);
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var responseData = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<DataContractBase>>(ref _client, _container, _client.DeleteProductSig, new Request<DataContractBase>
            {
                DataContract = new DataContractBase
                {
                    UniqueId = uniqueId
                }
            }, true);
            if (!_userContextSensitive.IsActive) return default(System.Guid);
            return responseData.DataContract.UniqueId;
        }
        /// <summary>
        /// Forwards to DeleteProductThirdPartyCoverage. Execute is called with the service
        /// operation as a delegate, so the remote call itself happens inside ServiceRepair and not
        /// directly in this method.
        /// </summary>
        public System.Guid DeleteProductThirdPartyCoverage(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return default(System.Guid);
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var responseData = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<DataContractBase>>(ref _client, _container, _client.DeleteProductThirdPartyCoverage, new Request<DataContractBase>
            {
                DataContract = new DataContractBase
                {
                    UniqueId = uniqueId
                }
            }, true);
            if (!_userContextSensitive.IsActive) return default(System.Guid);
            return responseData.DataContract.UniqueId;
        }
        /// <summary>
        /// Targets DeleteProductThirdPartyProgram; its result depends on the context being active
        /// at both checks, not just at entry.
        /// </summary>
        public System.Guid DeleteProductThirdPartyProgram(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return default(System.Guid);
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var responseData = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<DataContractBase>>(ref _client, _container, _client.DeleteProductThirdPartyProgram, new Request<DataContractBase>
            {
                DataContract = new DataContractBase
                {
                    UniqueId = uniqueId
                }
            }, true);
            if (!_userContextSensitive.IsActive) return default(System.Guid);
            return responseData.DataContract.UniqueId;
        }
        /// <summary>
        /// Wraps DeleteProductThirdPartySpecialConsideration; the single argument travels only as
        /// DataContract.UniqueId inside the request object.
        /// </summary>
        public System.Guid DeleteProductThirdPartySpecialConsideration(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return default(System.Guid);
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var responseData = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<DataContractBase>>(ref _client, _container, _client.DeleteProductThirdPartySpecialConsideration, new Request<DataContractBase>
            {
                DataContract = new DataContractBase
                {
                    UniqueId = uniqueId
                }
            }, true);
            if (!_userContextSensitive.IsActive) return default(System.Guid);
            return responseData.DataContract.UniqueId;
        }
        /// <summary>
        /// Calls DeleteProductWarningCode. Keep the repair step ahead of Execute's argument list,
        /// as in the other methods, so the bound delegate matches the current _client.
        /// </summary>
        public System.Guid DeleteProductWarningCode(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return default(System.Guid);
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var responseData = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<DataContractBase>>(ref _client, _container, _client.DeleteProductWarningCode, new Request<DataContractBase>
            {
                DataContract = new DataContractBase
                {
                    UniqueId = uniqueId
                }
            }, true);
            if (!_userContextSensitive.IsActive) return default(System.Guid);
            return responseData.DataContract.UniqueId;
        }
        /// <summary>
        /// Forwards to DeleteProductsGroup; the returned Guid is read from the response after the
        /// second IsActive check has passed.
        /// </summary>
        public System.Guid DeleteProductsGroup(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return default(System.Guid);
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var responseData = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<DataContractBase>>(ref _client, _container, _client.DeleteProductsGroup, new Request<DataContractBase>
            {
                DataContract = new DataContractBase
                {
                    UniqueId = uniqueId
                }
            }, true);
            if (!_userContextSensitive.IsActive) return default(System.Guid);
            return responseData.DataContract.UniqueId;
        }
        /// <summary>
        /// Wraps DeleteProductsGroupPack with the same guard, repair, execute and recheck steps.
        /// </summary>
        public System.Guid DeleteProductsGroupPack(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return default(System.Guid);
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var responseData = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<DataContractBase>>(ref _client, _container, _client.DeleteProductsGroupPack, new Request<DataContractBase>
            {
                DataContract = new DataContractBase
                {
                    UniqueId = uniqueId
                }
            }, true);
            if (!_userContextSensitive.IsActive) return default(System.Guid);
            return responseData.DataContract.UniqueId;
        }
        /// <summary>
        /// Sends uniqueId to DeleteProfessionalType; an inactive context at entry returns at once
        /// without touching _client.
        /// </summary>
        public System.Guid DeleteProfessionalType(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return default(System.Guid);
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var responseData = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<DataContractBase>>(ref _client, _container, _client.DeleteProfessionalType, new Request<DataContractBase>
            {
                DataContract = new DataContractBase
                {
                    UniqueId = uniqueId
                }
            }, true);
            if (!_userContextSensitive.IsActive) return default(System.Guid);
            return responseData.DataContract.UniqueId;
        }
        /// <summary>
        /// Routes the call to DeleteProvince; the request object is built fresh on each call and is
        /// not kept afterwards.
        /// </summary>
        public System.Guid DeleteProvince(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return default(System.Guid);
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var responseData = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<DataContractBase>>(ref _client, _container, _client.DeleteProvince, new Request<DataContractBase>
            {
                DataContract = new DataContractBase
                {
                    UniqueId = uniqueId
                }
            }, true);
            if (!_userContextSensitive.IsActive) return default(System.Guid);
            return responseData.DataContract.UniqueId;
        }
        /// <summary>
        /// Targets DeleteRole; the flags passed to AutoRepair and Execute match those used by every
        /// other method here.
        /// </summary>
        public System.Guid DeleteRole(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return default(System.Guid);
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var responseData = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<DataContractBase>>(ref _client, _container, _client.DeleteRole, new Request<DataContractBase>
            {
                DataContract = new DataContractBase
                {
                    UniqueId = uniqueId
                }
            }, true);
            if (!_userContextSensitive.IsActive) return default(System.Guid);
            return responseData.DataContract.UniqueId;
        }
        /// <summary>
        /// Forwards to DeleteRoleAccess with the identifier as the only request data.
        /// </summary>
        public System.Guid DeleteRoleAccess(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return default(System.Guid);
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var responseData = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<DataContractBase>>(ref _client, _container, _client.DeleteRoleAccess, new Request<DataContractBase>
            {
                DataContract = new DataContractBase
                {
                    UniqueId = uniqueId
                }
            }, true);
            if (!_userContextSensitive.IsActive) return default(System.Guid);
            return responseData.DataContract.UniqueId;
        }
        /// <summary>
        /// Wraps DeleteSig, following the sequence shown in full at DeletePrice.
        /// </summary>
        public System.Guid DeleteSig(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return default(System.Guid);
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var responseData = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<DataContractBase>>(ref _client, _container, _client.DeleteSig, new Request<DataContractBase>
            {
                DataContract = new DataContractBase
                {
                    UniqueId = uniqueId
                }
            }, true);
            if (!_userContextSensitive.IsActive) return default(System.Guid);
            return responseData.DataContract.UniqueId;
        }
        /// <summary>
        /// Calls DeleteSpecialConsideration, the last wrapper in this file; like the others, it
        /// returns the service's UniqueId only when the context is still active after the call.
        /// </summary>
        public System.Guid DeleteSpecialConsideration(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return default(System.Guid);
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var responseData = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<DataContractBase>>(ref _client, _container, _client.DeleteSpecialConsideration, new Request<DataContractBase>
            {
                DataContract = new DataContractBase
                {
                    UniqueId = uniqueId
                }
            }, true);
            if (!_userContextSensitive.IsActive) return default(System.Guid);
            return responseData.DataContract.UniqueId;
        }
    }
}
