/*
 * Passes delete requests for many record kinds on to the service channel. Each public method takes
 * a Request<DataContractBase>, hands it to the Execute helper along with the Channel operation of
 * the same name, and returns the Response<DataContractBase> that Execute produces. None of these
 * methods reads or changes the request or response. This part of the class keeps no state of its
 * own beyond its use of the Channel member, and its methods can be called in any order.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Message;
using Infrastructure.Interface;
using Infrastructure.Common.Service;

namespace Infrastructure.Proxy
{
    internal partial class CdmServiceClient : CredentialChannel<ICdmServiceClientChannel>, IEndPointAddress, ICdmService, IRequestResponseService
    {
        /// <summary>
        /// Channel.DeletePackConfiguration is passed as a method group, so Channel is read once,
        /// here, to build the delegate. The operation itself runs only when Execute calls that
        /// delegate with the request.
        /// </summary>
        public Response<DataContractBase> DeletePackConfiguration(Request<DataContractBase> request)
        {
            // The explicit type arguments fix both generic parameters of Execute to the request
            // and response types. Any Channel operation passed here must therefore accept a
            // Request<DataContractBase> and return a Response<DataContractBase>, or the call will
            // not compile.
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeletePackConfiguration, request);
        }

        /// <summary>
        /// The request is forwarded without any check. A null request reaches Execute as it is, and
        /// whatever Execute does with it decides the outcome.
        /// </summary>
        public Response<DataContractBase> DeletePackSize(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeletePackSize, request);
        }

        public Response<DataContractBase> DeletePackThirdPartyCoverage(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeletePackThirdPartyCoverage, request);
        }

        public Response<DataContractBase> DeletePackUnit(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeletePackUnit, request);
        }

        public Response<DataContractBase> DeleteParameter(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteParameter, request);
        }

        public Response<DataContractBase> DeletePrice(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeletePrice, request);
        }

        /// <summary>
        /// DeletePrice and DeletePriceByQuantity have identical signatures but call different
        /// channel operations. The compiler cannot tell if one is passed in place of the other, so
        /// a change here must keep each wrapper paired with the operation of its own name.
        /// </summary>
        public Response<DataContractBase> DeletePriceByQuantity(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeletePriceByQuantity, request);
        }

        public Response<DataContractBase> DeletePricingGrid(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeletePricingGrid, request);
        }

        public Response<DataContractBase> DeletePricingPolicy(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeletePricingPolicy, request);
        }

        /// <summary>
        /// There is no try or catch here, so any exception raised by Execute or by the channel
        /// operation it invokes reaches the caller unchanged.
        /// </summary>
        public Response<DataContractBase> DeleteProduct(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteProduct, request);
        }

        public Response<DataContractBase> DeleteProductCategory(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteProductCategory, request);
        }

        public Response<DataContractBase> DeleteProductClassification(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteProductClassification, request);
        }

        public Response<DataContractBase> DeleteProductConfiguration(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteProductConfiguration, request);
        }

        public Response<DataContractBase> DeleteProductIdentifier(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteProductIdentifier, request);
        }

        public Response<DataContractBase> DeleteProductImage(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteProductImage, request);
        }

        public Response<DataContractBase> DeleteProductIngredient(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteProductIngredient, request);
        }

        public Response<DataContractBase> DeleteProductPersonalized(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteProductPersonalized, request);
        }

        public Response<DataContractBase> DeleteProductSig(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteProductSig, request);
        }

        /// <summary>
        /// This method and DeletePackThirdPartyCoverage share a signature but target different
        /// operations. A copied line whose method group was not renamed would still compile and
        /// would send the delete to the other record kind.
        /// </summary>
        public Response<DataContractBase> DeleteProductThirdPartyCoverage(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteProductThirdPartyCoverage, request);
        }

        public Response<DataContractBase> DeleteProductThirdPartyProgram(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteProductThirdPartyProgram, request);
        }

        public Response<DataContractBase> DeleteProductThirdPartySpecialConsideration(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteProductThirdPartySpecialConsideration, request);
        }

        public Response<DataContractBase> DeleteProductWarningCode(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteProductWarningCode, request);
        }

        /// <summary>
        /// The group and group-pack deletes are separate channel calls. Deleting a group here does
        /// not call DeleteProductsGroupPack, so any pack records are removed only if the service
        /// does it or the caller asks for it.
        /// </summary>
        public Response<DataContractBase> DeleteProductsGroup(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteProductsGroup, request);
        }

        public Response<DataContractBase> DeleteProductsGroupPack(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteProductsGroupPack, request);
        }

        public Response<DataContractBase> DeleteProfessionalType(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteProfessionalType, request);
        }

        public Response<DataContractBase> DeleteProvince(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteProvince, request);
        }

        /// <summary>
        /// DeleteRole and DeleteRoleAccess each make a single forwarded call. If a caller needs
        /// both, it must issue them itself, in whatever order the service requires.
        /// </summary>
        public Response<DataContractBase> DeleteRole(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteRole, request);
        }

        public Response<DataContractBase> DeleteRoleAccess(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteRoleAccess, request);
        }

        public Response<DataContractBase> DeleteSig(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteSig, request);
        }

        public Response<DataContractBase> DeleteSpecialConsideration(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteSpecialConsideration, request);
        }

        public Response<DataContractBase> DeleteSpecialProgram(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteSpecialProgram, request);
        }

        public Response<DataContractBase> DeleteSpecialProgramType(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteSpecialProgramType, request);
        }

        public Response<DataContractBase> DeleteSupplier(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteSupplier, request);
        }

        /// <summary>
        /// The three task-progression deletes are independent wrappers, and none of them calls
        /// another.
        /// </summary>
        public Response<DataContractBase> DeleteTaskProgression(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteTaskProgression, request);
        }

        public Response<DataContractBase> DeleteTaskProgressionData(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteTaskProgressionData, request);
        }

        public Response<DataContractBase> DeleteTaskProgressionDetail(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteTaskProgressionDetail, request);
        }

        /// <summary>
        /// The Response returned here is passed back exactly as Execute produced it. Callers must
        /// check its contents themselves, because this method never checks for success.
        /// </summary>
        public Response<DataContractBase> DeleteTenant(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteTenant, request);
        }

        public Response<DataContractBase> DeleteTenantThirdPartyConfiguration(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteTenantThirdPartyConfiguration, request);
        }

        public Response<DataContractBase> DeleteTenantType(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteTenantType, request);
        }

        /// <summary>
        /// A new delete operation follows the same shape. It takes a
        /// Request&lt;DataContractBase&gt;, passes the matching Channel method group and the
        /// request to Execute with these two type arguments, and returns the result directly.
        /// </summary>
        public Response<DataContractBase> DeleteThirdParty(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteThirdParty, request);
        }
    }
}
