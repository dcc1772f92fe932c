/*
 * Forwards update commands for many kinds of CDM records to a service channel, with one public
 * method for each kind. Each method gives its typed request, together with the matching operation
 * on Channel, to the shared generic Execute helper and returns Execute's result unchanged. Nothing
 * here keeps state beyond what Channel and Execute provide, and no method calls another, so they
 * can be called in any order.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Message;
using Infrastructure.Interface;


namespace Infrastructure.Proxy
{
    internal partial class CdmServiceClient : Common.Service.CredentialChannel<ICdmServiceClientChannel>, IEndPointAddress, ICdmService, IRequestResponseService
	{
		#region ICdmService Members

        #region Command Member
        
		/// <summary>
		/// Channel.UpdateMapping is not called here. It is converted to a delegate and passed in,
		/// so whether and when the remote operation runs is up to Execute.
		/// </summary>
		public Response<DataContractBase> UpdateMapping(Request<MappingDataContract> request)
		{
			// Channel is read when the delegate is created, so the delegate is bound to whatever
			// channel instance the property returns at the moment of this call. It is not read
			// again later inside Execute.
			return Execute<Request<MappingDataContract>, Response<DataContractBase>>(Channel.UpdateMapping, request);
		}

		/// <summary>
		/// Both generic arguments are written out explicitly, and the request is passed through as
		/// it is. A null request therefore reaches Execute as null, because this wrapper does no
		/// check of its own.
		/// </summary>
		public Response<DataContractBase> UpdateMappingTarget(Request<MappingTargetDataContract> request)
		{
			return Execute<Request<MappingTargetDataContract>, Response<DataContractBase>>(Channel.UpdateMappingTarget, request);
		}

		public Response<DataContractBase> UpdateMedicalCondition(Request<MedicalConditionDataContract> request)
		{
			return Execute<Request<MedicalConditionDataContract>, Response<DataContractBase>>(Channel.UpdateMedicalCondition, request);
		}

		/// <summary>
		/// Every update here returns Response&lt;DataContractBase&gt; whatever the payload type is.
		/// The wrapper does no conversion, so the response type does not follow from the contract
		/// that was sent.
		/// </summary>
		public Response<DataContractBase> UpdatePack(Request<PackDataContract> request)
		{
			return Execute<Request<PackDataContract>, Response<DataContractBase>>(Channel.UpdatePack, request);
		}

		public Response<DataContractBase> UpdatePackConfiguration(Request<PackConfigurationDataContract> request)
		{
			return Execute<Request<PackConfigurationDataContract>, Response<DataContractBase>>(Channel.UpdatePackConfiguration, request);
		}

		public Response<DataContractBase> UpdatePackSize(Request<PackSizeDataContract> request)
		{
			return Execute<Request<PackSizeDataContract>, Response<DataContractBase>>(Channel.UpdatePackSize, request);
		}

		public Response<DataContractBase> UpdatePackThirdPartyCoverage(Request<PackThirdPartyCoverageDataContract> request)
		{
			return Execute<Request<PackThirdPartyCoverageDataContract>, Response<DataContractBase>>(Channel.UpdatePackThirdPartyCoverage, request);
		}

		/// <summary>
		/// The same pattern holds: the request type, the channel method group and the return type
		/// must agree for this line to compile.
		/// </summary>
		public Response<DataContractBase> UpdatePackUnit(Request<PackUnitDataContract> request)
		{
			return Execute<Request<PackUnitDataContract>, Response<DataContractBase>>(Channel.UpdatePackUnit, request);
		}

		public Response<DataContractBase> UpdateParameter(Request<ParameterDataContract> request)
		{
			return Execute<Request<ParameterDataContract>, Response<DataContractBase>>(Channel.UpdateParameter, request);
		}

		/// <summary>
		/// How the types line up for this call: TRequest is Request&lt;PriceDataContract&gt; and
		/// TResponse is Response&lt;DataContractBase&gt;. Channel.UpdatePrice must therefore
		/// convert to a delegate that Execute accepts for exactly that pair.
		/// </summary>
		public Response<DataContractBase> UpdatePrice(Request<PriceDataContract> request)
		{
			return Execute<Request<PriceDataContract>, Response<DataContractBase>>(Channel.UpdatePrice, request);
		}

		/// <summary>
		/// Price and PriceByQuantity use separate contracts and separate channel operations, so
		/// each must be sent to its own method.
		/// </summary>
		public Response<DataContractBase> UpdatePriceByQuantity(Request<PriceByQuantityDataContract> request)
		{
			return Execute<Request<PriceByQuantityDataContract>, Response<DataContractBase>>(Channel.UpdatePriceByQuantity, request);
		}

		public Response<DataContractBase> UpdatePricingGrid(Request<PricingGridDataContract> request)
		{
			return Execute<Request<PricingGridDataContract>, Response<DataContractBase>>(Channel.UpdatePricingGrid, request);
		}

		public Response<DataContractBase> UpdatePricingPolicy(Request<PricingPolicyDataContract> request)
		{
			return Execute<Request<PricingPolicyDataContract>, Response<DataContractBase>>(Channel.UpdatePricingPolicy, request);
		}

		/// <summary>
		/// These wrappers do no validation, logging or retrying. Any such handling, and how a
		/// failing channel call surfaces to the caller, is left to Execute.
		/// </summary>
		public Response<DataContractBase> UpdateProduct(Request<ProductDataContract> request)
		{
			return Execute<Request<ProductDataContract>, Response<DataContractBase>>(Channel.UpdateProduct, request);
		}

		public Response<DataContractBase> UpdateProductCategory(Request<ProductCategoryDataContract> request)
		{
			return Execute<Request<ProductCategoryDataContract>, Response<DataContractBase>>(Channel.UpdateProductCategory, request);
		}

		public Response<DataContractBase> UpdateProductClassification(Request<ProductClassificationDataContract> request)
		{
			return Execute<Request<ProductClassificationDataContract>, Response<DataContractBase>>(Channel.UpdateProductClassification, request);
		}

		public Response<DataContractBase> UpdateProductConfiguration(Request<ProductConfigurationDataContract> request)
		{
			return Execute<Request<ProductConfigurationDataContract>, Response<DataContractBase>>(Channel.UpdateProductConfiguration, request);
		}

		/// <summary>
		/// ProductIdentifier follows the same one-line forwarding; only the contract type and the
		/// operation name change.
		/// </summary>
		public Response<DataContractBase> UpdateProductIdentifier(Request<ProductIdentifierDataContract> request)
		{
			return Execute<Request<ProductIdentifierDataContract>, Response<DataContractBase>>(Channel.UpdateProductIdentifier, request);
		}

		public Response<DataContractBase> UpdateProductIngredient(Request<ProductIngredientDataContract> request)
		{
			return Execute<Request<ProductIngredientDataContract>, Response<DataContractBase>>(Channel.UpdateProductIngredient, request);
		}

		public Response<DataContractBase> UpdateProductPersonalized(Request<ProductPersonalizedDataContract> request)
		{
			return Execute<Request<ProductPersonalizedDataContract>, Response<DataContractBase>>(Channel.UpdateProductPersonalized, request);
		}

		/// <summary>
		/// Sig and ProductSig are separate operations, each with its own data contract, so a
		/// ProductSigDataContract cannot be sent through UpdateSig.
		/// </summary>
		public Response<DataContractBase> UpdateProductSig(Request<ProductSigDataContract> request)
		{
			return Execute<Request<ProductSigDataContract>, Response<DataContractBase>>(Channel.UpdateProductSig, request);
		}

		public Response<DataContractBase> UpdateProductThirdPartyCoverage(Request<ProductThirdPartyCoverageDataContract> request)
		{
			return Execute<Request<ProductThirdPartyCoverageDataContract>, Response<DataContractBase>>(Channel.UpdateProductThirdPartyCoverage, request);
		}

		public Response<DataContractBase> UpdateProductThirdPartyProgram(Request<ProductThirdPartyProgramDataContract> request)
		{
			return Execute<Request<ProductThirdPartyProgramDataContract>, Response<DataContractBase>>(Channel.UpdateProductThirdPartyProgram, request);
		}

		/// <summary>
		/// The long generic argument list is the request type repeated in full, because the type
		/// arguments are given explicitly instead of being inferred.
		/// </summary>
		public Response<DataContractBase> UpdateProductThirdPartySpecialConsideration(Request<ProductThirdPartySpecialConsiderationDataContract> request)
		{
			return Execute<Request<ProductThirdPartySpecialConsiderationDataContract>, Response<DataContractBase>>(Channel.UpdateProductThirdPartySpecialConsideration, request);
		}

		public Response<DataContractBase> UpdateProductWarningCode(Request<ProductWarningCodeDataContract> request)
		{
			return Execute<Request<ProductWarningCodeDataContract>, Response<DataContractBase>>(Channel.UpdateProductWarningCode, request);
		}

		public Response<DataContractBase> UpdateProductsGroup(Request<ProductsGroupDataContract> request)
		{
			return Execute<Request<ProductsGroupDataContract>, Response<DataContractBase>>(Channel.UpdateProductsGroup, request);
		}

		/// <summary>
		/// ProductsGroupPack is its own operation, separate from ProductsGroup. Passing the wrong
		/// method group would compile only if the request types happened to match.
		/// </summary>
		public Response<DataContractBase> UpdateProductsGroupPack(Request<ProductsGroupPackDataContract> request)
		{
			return Execute<Request<ProductsGroupPackDataContract>, Response<DataContractBase>>(Channel.UpdateProductsGroupPack, request);
		}
																				       
		public Response<DataContractBase> UpdateProfessionalType(Request<ProfessionalTypeDataContract> request)
		{
			return Execute<Request<ProfessionalTypeDataContract>, Response<DataContractBase>>(Channel.UpdateProfessionalType, request);
		}

		public Response<DataContractBase> UpdateProvince(Request<ProvinceDataContract> request)
		{
			return Execute<Request<ProvinceDataContract>, Response<DataContractBase>>(Channel.UpdateProvince, request);
		}

		/// <summary>
		/// Role and RoleAccess are updated through separate channel operations. Updating both means
		/// making two independent calls through Execute.
		/// </summary>
		public Response<DataContractBase> UpdateRole(Request<RoleDataContract> request)
		{
			return Execute<Request<RoleDataContract>, Response<DataContractBase>>(Channel.UpdateRole, request);
		}

		public Response<DataContractBase> UpdateRoleAccess(Request<RoleAccessDataContract> request)
		{
			return Execute<Request<RoleAccessDataContract>, Response<DataContractBase>>(Channel.UpdateRoleAccess, request);
		}

		public Response<DataContractBase> UpdateSig(Request<SigDataContract> request)
		{
			return Execute<Request<SigDataContract>, Response<DataContractBase>>(Channel.UpdateSig, request);
		}

		public Response<DataContractBase> UpdateSpecialConsideration(Request<SpecialConsiderationDataContract> request)
		{
			return Execute<Request<SpecialConsiderationDataContract>, Response<DataContractBase>>(Channel.UpdateSpecialConsideration, request);
		}

		/// <summary>
		/// SpecialProgram and SpecialProgramType each have their own method, so the program record
		/// and its type record are changed separately.
		/// </summary>
		public Response<DataContractBase> UpdateSpecialProgram(Request<SpecialProgramDataContract> request)
		{
			return Execute<Request<SpecialProgramDataContract>, Response<DataContractBase>>(Channel.UpdateSpecialProgram, request);
		}

		public Response<DataContractBase> UpdateSpecialProgramType(Request<SpecialProgramTypeDataContract> request)
		{
			return Execute<Request<SpecialProgramTypeDataContract>, Response<DataContractBase>>(Channel.UpdateSpecialProgramType, request);
		}

		public Response<DataContractBase> UpdateSupplier(Request<SupplierDataContract> request)
		{
			return Execute<Request<SupplierDataContract>, Response<DataContractBase>>(Channel.UpdateSupplier, request);
		}

		/// <summary>
		/// To add another update, add a method of this shape and keep the request type, the channel
		/// method group and Response&lt;DataContractBase&gt; consistent.
		/// </summary>
		public Response<DataContractBase> UpdateTaskProgression(Request<TaskProgressionDataContract> request)
		{
			return Execute<Request<TaskProgressionDataContract>, Response<DataContractBase>>(Channel.UpdateTaskProgression, request);
		}
				
        #endregion Command Member

        #endregion
    }
}
