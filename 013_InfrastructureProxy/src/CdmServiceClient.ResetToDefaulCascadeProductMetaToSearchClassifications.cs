/*
 * Forwards calls to a service channel: each method passes the same-named operation on Channel, as
 * a method group, together with the caller's request, to the inherited Execute and returns its
 * result unchanged. The reset-to-default methods send a Request<DataContractBase> and get back a
 * Response<DataContractBase>. The two-factor reset sends the same request type but gets a
 * Response<EmptyDataContract>. The search methods send a typed criteria contract and get an
 * AggregateSearchResultDataContract of the matching item type. No fields are declared in this part
 * of the class, so the methods share no state here beyond what Channel and Execute provide from
 * the base class.
 */
using Infrastructure.Common;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Search;
using Infrastructure.Interface;

namespace Infrastructure.Proxy
{
    internal partial class CdmServiceClient : Common.Service.CredentialChannel<ICdmServiceClientChannel>, IEndPointAddress, ICdmService, IRequestResponseService
    {
	/// <summary>
	/// The channel operation is not invoked here but handed over as a method group, so the actual
	/// call happens inside Execute. Both generic arguments are written out in full, and they must
	/// fit the signature of the channel operation for the method group to convert to the delegate
	/// Execute takes.
	/// </summary>
	public Response<DataContractBase> ResetToDefaulCascadeProductMeta(Request<DataContractBase> request) { return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.ResetToDefaulCascadeProductMeta, request); }

	/// <summary>
	/// The request's payload is typed only as DataContractBase, so this layer does not choose or
	/// check which concrete contract is sent for an appointment type; that is left to the caller
	/// and to the channel side.
	/// </summary>
	public Response<DataContractBase> ResetToDefaultAppointmentType(Request<DataContractBase> request) { return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.ResetToDefaultAppointmentType, request); }

	public Response<DataContractBase> ResetToDefaultCascadePriceByQuantity(Request<DataContractBase> request) { return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.ResetToDefaultCascadePriceByQuantity, request); }

	/// <summary>
	/// The compound recipe reset and the ingredient reset below map to two separate channel
	/// operations, and neither calls the other, so resetting a recipe here sends nothing for its
	/// ingredients.
	/// </summary>
	public Response<DataContractBase> ResetToDefaultCompoundRecipe(Request<DataContractBase> request) { return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.ResetToDefaultCompoundRecipe, request); }

	public Response<DataContractBase> ResetToDefaultCompoundRecipeIngredient(Request<DataContractBase> request) { return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.ResetToDefaultCompoundRecipeIngredient, request); }

	public Response<DataContractBase> ResetToDefaultEstablishment(Request<DataContractBase> request) { return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.ResetToDefaultEstablishment, request); }

	public Response<DataContractBase> ResetToDefaultFeeSession(Request<DataContractBase> request) { return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.ResetToDefaultFeeSession, request); }

	/// <summary>
	/// Together with the four methods after it, this covers the health-professional resets. Each is
	/// bound to its channel member by name at compile time, so renaming one side without the other
	/// stops the build rather than failing at run time.
	/// </summary>
	public Response<DataContractBase> ResetToDefaultHealthProfessional(Request<DataContractBase> request) { return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.ResetToDefaultHealthProfessional, request); }

	public Response<DataContractBase> ResetToDefaultHealthProfessionalConfiguration(Request<DataContractBase> request) { return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.ResetToDefaultHealthProfessionalConfiguration, request); }

	public Response<DataContractBase> ResetToDefaultHealthProfessionalLicense(Request<DataContractBase> request) { return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.ResetToDefaultHealthProfessionalLicense, request); }

	public Response<DataContractBase> ResetToDefaultHealthProfessionalRestriction(Request<DataContractBase> request) { return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.ResetToDefaultHealthProfessionalRestriction, request); }

	public Response<DataContractBase> ResetToDefaultHealthProfessionalSpecialty(Request<DataContractBase> request) { return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.ResetToDefaultHealthProfessionalSpecialty, request); }

	/// <summary>
	/// The pack resets run through this line and the three after it. Like every method here, each
	/// one returns whatever Response Execute produces, without reading or changing it in this
	/// layer.
	/// </summary>
	public Response<DataContractBase> ResetToDefaultPack(Request<DataContractBase> request) { return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.ResetToDefaultPack, request); }

	public Response<DataContractBase> ResetToDefaultPackConfiguration(Request<DataContractBase> request) { return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.ResetToDefaultPackConfiguration, request); }

	public Response<DataContractBase> ResetToDefaultPackSize(Request<DataContractBase> request) { return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.ResetToDefaultPackSize, request); }

	public Response<DataContractBase> ResetToDefaultPackThirdPartyCoverage(Request<DataContractBase> request) { return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.ResetToDefaultPackThirdPartyCoverage, request); }

	/// <summary>
	/// Price, pricing grid and pricing policy each have their own channel operation. A caller that
	/// needs several of them reset must make one call per item, in whatever order it needs.
	/// </summary>
	public Response<DataContractBase> ResetToDefaultPrice(Request<DataContractBase> request) { return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.ResetToDefaultPrice, request); }

	public Response<DataContractBase> ResetToDefaultPricingGrid(Request<DataContractBase> request) { return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.ResetToDefaultPricingGrid, request); }

	public Response<DataContractBase> ResetToDefaultPricingPolicy(Request<DataContractBase> request) { return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.ResetToDefaultPricingPolicy, request); }

	/// <summary>
	/// A null request is passed straight on to Execute, because no argument check is done in this
	/// layer. Any null handling therefore depends on Execute and the channel.
	/// </summary>
	public Response<DataContractBase> ResetToDefaultProduct(Request<DataContractBase> request) { return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.ResetToDefaultProduct, request); }

	public Response<DataContractBase> ResetToDefaultProductCategory(Request<DataContractBase> request) { return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.ResetToDefaultProductCategory, request); }

	public Response<DataContractBase> ResetToDefaultProductClassification(Request<DataContractBase> request) { return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.ResetToDefaultProductClassification, request); }

	public Response<DataContractBase> ResetToDefaultProductConfiguration(Request<DataContractBase> request) { return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.ResetToDefaultProductConfiguration, request); }

	public Response<DataContractBase> ResetToDefaultProductIdentifier(Request<DataContractBase> request) { return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.ResetToDefaultProductIdentifier, request); }

	public Response<DataContractBase> ResetToDefaultProductImage(Request<DataContractBase> request) { return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.ResetToDefaultProductImage, request); }

	public Response<DataContractBase> ResetToDefaultProductIngredient(Request<DataContractBase> request) { return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.ResetToDefaultProductIngredient, request); }

	/// <summary>
	/// The reset methods from here to the role resets follow the same one-line pattern. The only
	/// things that change are the method name and the channel member, which must stay the same as
	/// each other.
	/// </summary>
	public Response<DataContractBase> ResetToDefaultProductSig(Request<DataContractBase> request) { return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.ResetToDefaultProductSig, request); }

	public Response<DataContractBase> ResetToDefaultProductThirdPartyCoverage(Request<DataContractBase> request) { return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.ResetToDefaultProductThirdPartyCoverage, request); }

	public Response<DataContractBase> ResetToDefaultProductThirdPartyProgram(Request<DataContractBase> request) { return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.ResetToDefaultProductThirdPartyProgram, request); }

	public Response<DataContractBase> ResetToDefaultProductThirdPartySpecialConsideration(Request<DataContractBase> request) { return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.ResetToDefaultProductThirdPartySpecialConsideration, request); }

	public Response<DataContractBase> ResetToDefaultProductWarningCode(Request<DataContractBase> request) { return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.ResetToDefaultProductWarningCode, request); }

	public Response<DataContractBase> ResetToDefaultRole(Request<DataContractBase> request) { return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.ResetToDefaultRole, request); }

	public Response<DataContractBase> ResetToDefaultRoleAccess(Request<DataContractBase> request) { return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.ResetToDefaultRoleAccess, request); }

	public Response<DataContractBase> ResetToDefaultSig(Request<DataContractBase> request) { return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.ResetToDefaultSig, request); }

	/// <summary>
	/// Unlike the reset-to-default methods above, this method's second generic argument is
	/// Response&lt;EmptyDataContract&gt;, so callers get a response typed with EmptyDataContract
	/// instead of DataContractBase, while the request type stays the same.
	/// </summary>
	public Response<EmptyDataContract> ResetTwoFactorAuthApplicationUser(Request<DataContractBase> request) { return Execute<Request<DataContractBase>, Response<EmptyDataContract>>(Channel.ResetTwoFactorAuthApplicationUser, request); }

	/// <summary>
	/// The search methods pair a criteria contract with an aggregate result of the item type. Both
	/// the criteria type and the item type appear in the generic arguments, and the channel
	/// operation has to agree with both.
	/// </summary>
	public Response<AggregateSearchResultDataContract<AdministrationRouteDataContract>> SearchAdministrationRoutes(Request<AdministrationRouteSearchCriteriaDataContract> request) { return Execute<Request<AdministrationRouteSearchCriteriaDataContract>, Response<AggregateSearchResultDataContract<AdministrationRouteDataContract>>>(Channel.SearchAdministrationRoutes, request); }

	/// <summary>
	/// This follows the same pattern as the administration-route search, with allergen criteria in
	/// and an aggregate of allergen contracts out. The criteria are forwarded without being
	/// inspected or defaulted here.
	/// </summary>
	public Response<AggregateSearchResultDataContract<AllergenDataContract>> SearchAllergens(Request<AllergenSearchCriteriaDataContract> request) { return Execute<Request<AllergenSearchCriteriaDataContract>, Response<AggregateSearchResultDataContract<AllergenDataContract>>>(Channel.SearchAllergens, request); }

	/// <summary>
	/// This is the last search forward in this part. Like the others, it returns the wrapped
	/// aggregate as it comes back from Execute and leaves any unwrapping of results to the caller.
	/// </summary>
	public Response<AggregateSearchResultDataContract<ClassificationDataContract>> SearchClassifications(Request<ClassificationSearchCriteriaDataContract> request) { return Execute<Request<ClassificationSearchCriteriaDataContract>, Response<AggregateSearchResultDataContract<ClassificationDataContract>>>(Channel.SearchClassifications, request); }
    }
}
