/*
 * Forwards a set of delete requests to the service operations of the same names. Each method hands
 * the matching operation on Channel and the caller's request to the generic Execute helper, then
 * returns whatever Execute returns. No method here inspects or changes the request or response, so
 * any wrapping, error handling or credential work happens in Execute and the inherited channel.
 * The class also implements ICdmService and IRequestResponseService, and these methods supply its
 * delete operations. They keep no state of their own; the only thing they share is the Channel
 * instance each call reads.
 */
using System.ServiceModel;
using Infrastructure.Common.Service;
using Infrastructure.Common;
using Infrastructure.Interface;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Security;
using Infrastructure.DataContract.Common;
using System.ServiceModel.Configuration;
namespace Infrastructure.Proxy {
    internal partial class CdmServiceClient : CredentialChannel<ICdmServiceClientChannel>, IEndPointAddress, ICdmService, IRequestResponseService {
 
        /// <summary>
        /// Channel.DeleteAdministrationRoute is a method group converted to a delegate, so the
        /// Channel property is read at the moment of this call and the delegate targets that
        /// instance. If Channel is replaced between calls, the next call goes to the new one. The
        /// explicit type arguments must match the operation's signature exactly,
        /// Request&lt;DataContractBase&gt; in and Response&lt;DataContractBase&gt; out, or the
        /// conversion fails to compile.
        /// </summary>
        public Response<DataContractBase> DeleteAdministrationRoute(Request<DataContractBase> request) {
          return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteAdministrationRoute, request);
        }
        /// <summary>
        /// Unlike its neighbours, this operation takes a PriceType as the request payload rather
        /// than a DataContractBase and returns a Response&lt;int&gt;, so both type arguments to
        /// Execute differ; changing the channel signature means changing them here too.
        /// </summary>
        public Response<int> DeleteAllPricesByType(Request<PriceType> request) {
          return Execute<Request<PriceType>, Response<int>>(Channel.DeleteAllPricesByType, request);
        }
        /// <summary>
        /// Same forwarding as the route deletion above: the request goes through untouched and the
        /// response comes back untouched.
        /// </summary>
        public Response<DataContractBase> DeleteAllergenTypeDetail(Request<DataContractBase> request) {
          return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteAllergenTypeDetail, request);
        }
        public Response<DataContractBase> DeleteApplicationNode(Request<DataContractBase> request) {
          return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteApplicationNode, request);
        }
        public Response<DataContractBase> DeleteApplicationUser(Request<DataContractBase> request) {
          return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteApplicationUser, request);
        }
        public Response<DataContractBase> DeleteAppointmentType(Request<DataContractBase> request) {
          return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteAppointmentType, request);
        }
        /// <summary>
        /// DeleteCard and DeleteCardBeneficiary are separate channel operations; this method makes
        /// only the one call and sends no request for beneficiaries.
        /// </summary>
        public Response<DataContractBase> DeleteCard(Request<DataContractBase> request) {
          return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteCard, request);
        }
        public Response<DataContractBase> DeleteCardBeneficiary(Request<DataContractBase> request) {
          return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteCardBeneficiary, request);
        }
        public Response<DataContractBase> DeleteChain(Request<DataContractBase> request) {
          return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteChain, request);
        }
        public Response<DataContractBase> DeleteClassification(Request<DataContractBase> request) {
          return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteClassification, request);
        }
        public Response<DataContractBase> DeleteCodeset(Request<DataContractBase> request) {
          return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteCodeset, request);
        }
        public Response<DataContractBase> DeleteCommunicationResponseCode(Request<DataContractBase> request) {
          return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteCommunicationResponseCode, request);
        }
        public Response<DataContractBase> DeleteCompoundRecipe(Request<DataContractBase> request) {
          return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteCompoundRecipe, request);
        }
        public Response<DataContractBase> DeleteCompoundRecipeIngredient(Request<DataContractBase> request) {
          return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteCompoundRecipeIngredient, request);
        }
        /// <summary>
        /// Single-item counterpart of DeleteConfigurations below; it returns a
        /// Response&lt;DataContractBase&gt;, where the batch form returns
        /// Response&lt;EmptyDataContract&gt;.
        /// </summary>
        public Response<DataContractBase> DeleteConfiguration(Request<DataContractBase> request) {
          return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteConfiguration, request);
        }
        /// <summary>
        /// Batch form: the request payload is an array of DataContractBase, and the reply carries
        /// an EmptyDataContract, so the caller gets no deleted item back. Nothing here checks for
        /// an empty or null array; how either is handled is left to Execute and the service.
        /// </summary>
        public Response<EmptyDataContract> DeleteConfigurations(Request<DataContractBase[]> request) {
          return Execute<Request<DataContractBase[]>, Response<EmptyDataContract>>(Channel.DeleteConfigurations, request);
        }
        public Response<DataContractBase> DeleteDevice(Request<DataContractBase> request) {
          return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteDevice, request);
        }
        public Response<DataContractBase> DeleteDispensingOption(Request<DataContractBase> request) {
          return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteDispensingOption, request);
        }
        public Response<DataContractBase> DeleteDomain(Request<DataContractBase> request) {
          return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteDomain, request);
        }
        public Response<DataContractBase> DeleteEstablishment(Request<DataContractBase> request) {
          return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteEstablishment, request);
        }
        public Response<DataContractBase> DeleteEstablishmentThirdParty(Request<DataContractBase> request) {
          return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteEstablishmentThirdParty, request);
        }
        public Response<DataContractBase> DeleteEstablishmentType(Request<DataContractBase> request) {
          return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteEstablishmentType, request);
        }
        public Response<DataContractBase> DeleteFeeCode(Request<DataContractBase> request) {
          return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteFeeCode, request);
        }
        public Response<DataContractBase> DeleteFeeSession(Request<DataContractBase> request) {
          return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteFeeSession, request);
        }
        public Response<DataContractBase> DeleteForm(Request<DataContractBase> request) {
          return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteForm, request);
        }
        /// <summary>
        /// Six operations share the health professional prefix, and each is its own channel call
        /// with its own Execute invocation. Removing a professional together with its licences,
        /// restrictions or specialties therefore takes separate calls, in whatever order the caller
        /// makes them.
        /// </summary>
        public Response<DataContractBase> DeleteHealthProfessional(Request<DataContractBase> request) {
          return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteHealthProfessional, request);
        }
        public Response<DataContractBase> DeleteHealthProfessionalConfiguration(Request<DataContractBase> request) {
          return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteHealthProfessionalConfiguration, request);
        }
        public Response<DataContractBase> DeleteHealthProfessionalEstablishment(Request<DataContractBase> request) {
          return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteHealthProfessionalEstablishment, request);
        }
        public Response<DataContractBase> DeleteHealthProfessionalLicense(Request<DataContractBase> request) {
          return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteHealthProfessionalLicense, request);
        }
        public Response<DataContractBase> DeleteHealthProfessionalRestriction(Request<DataContractBase> request) {
          return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteHealthProfessionalRestriction, request);
        }
        public Response<DataContractBase> DeleteHealthProfessionalSpecialty(Request<DataContractBase> request) {
          return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteHealthProfessionalSpecialty, request);
        }
        public Response<DataContractBase> DeleteIngredient(Request<DataContractBase> request) {
          return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteIngredient, request);
        }
        public Response<DataContractBase> DeleteInventory(Request<DataContractBase> request) {
          return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteInventory, request);
        }
        public Response<DataContractBase> DeleteInventoryDevice(Request<DataContractBase> request) {
          return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteInventoryDevice, request);
        }
        public Response<DataContractBase> DeleteListItem(Request<DataContractBase> request) {
          return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteListItem, request);
        }
        public Response<DataContractBase> DeleteManufacturer(Request<DataContractBase> request) {
          return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteManufacturer, request);
        }
        /// <summary>
        /// DeleteMapping and DeleteMappingTarget both take Request&lt;DataContractBase&gt;, so the
        /// compiler will not catch a request sent to the wrong one; the caller's choice of method
        /// decides which operation runs.
        /// </summary>
        public Response<DataContractBase> DeleteMapping(Request<DataContractBase> request) {
          return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteMapping, request);
        }
        public Response<DataContractBase> DeleteMappingTarget(Request<DataContractBase> request) {
          return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteMappingTarget, request);
        }
        public Response<DataContractBase> DeleteMedicalCondition(Request<DataContractBase> request) {
          return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteMedicalCondition, request);
        }
        /// <summary>
        /// Like every method above, this adds no logic of its own. A new delete operation follows
        /// the same one-line pattern: the channel method name plus type arguments matching its
        /// request and response types.
        /// </summary>
        public Response<DataContractBase> DeletePack(Request<DataContractBase> request) {
          return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeletePack, request);
        }

    }
}
