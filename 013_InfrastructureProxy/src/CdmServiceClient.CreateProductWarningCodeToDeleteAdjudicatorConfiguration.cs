#pragma warning disable 1591

namespace Infrastructure.Proxy
{
    using System;
	using Infrastructure.Common.Service;
	using Infrastructure.DataContract;
	using Infrastructure.DataContract.Message;
	using Infrastructure.Interface;
	using CDM = Infrastructure.DataContract.CDM;

	internal partial class CdmServiceClient : CredentialChannel<ICdmServiceClientChannel>, IEndPointAddress, ICdmService, IRequestResponseService
	{
		/// <summary>
		/// Channel is read when this expression is evaluated, so the delegate passed to Execute is
		/// bound to whatever channel instance Channel returns at that moment. A null request is
		/// forwarded as is, because nothing here checks it.
		/// </summary>
		public Response<DataContractBase> CreateProductWarningCode(Request<CDM.ProductWarningCodeDataContract> request)
		{
		    return Execute<Request<CDM.ProductWarningCodeDataContract>, Response<DataContractBase>>(Channel.CreateProductWarningCode, request);
		}

		/// <summary>
		/// Only the group contract goes in this call; packs belonging to a group are sent
		/// separately through CreateProductsGroupPack.
		/// </summary>
		public Response<DataContractBase> CreateProductsGroup(Request<CDM.ProductsGroupDataContract> request)
		{
		    return Execute<Request<CDM.ProductsGroupDataContract>, Response<DataContractBase>>(Channel.CreateProductsGroup, request);
		}

		public Response<DataContractBase> CreateProductsGroupPack(Request<CDM.ProductsGroupPackDataContract> request)
		{
		    return Execute<Request<CDM.ProductsGroupPackDataContract>, Response<DataContractBase>>(Channel.CreateProductsGroupPack, request);
		}

		/// <summary>
		/// When adding a method to this set, change the request contract, the first type argument
		/// and the channel operation together. The three must name the same type and operation, as
		/// in each method here.
		/// </summary>
		public Response<DataContractBase> CreateProfessionalType(Request<CDM.ProfessionalTypeDataContract> request)
		{
		    return Execute<Request<CDM.ProfessionalTypeDataContract>, Response<DataContractBase>>(Channel.CreateProfessionalType, request);
		}

		public Response<DataContractBase> CreateProvince(Request<CDM.ProvinceDataContract> request)
		{
		    return Execute<Request<CDM.ProvinceDataContract>, Response<DataContractBase>>(Channel.CreateProvince, request);
		}

		/// <summary>
		/// Roles and role access are created by separate calls. Each returns the base contract type
		/// rather than a typed role.
		/// </summary>
		public Response<DataContractBase> CreateRole(Request<CDM.RoleDataContract> request)
		{
		    return Execute<Request<CDM.RoleDataContract>, Response<DataContractBase>>(Channel.CreateRole, request);
		}

		public Response<DataContractBase> CreateRoleAccess(Request<CDM.RoleAccessDataContract> request)
		{
		    return Execute<Request<CDM.RoleAccessDataContract>, Response<DataContractBase>>(Channel.CreateRoleAccess, request);
		}

		/// <summary>
		/// The static return type is Response&lt;DataContractBase&gt; whatever the request contract
		/// is, as with every create method in this class.
		/// </summary>
		public Response<DataContractBase> CreateSig(Request<CDM.SigDataContract> request)
		{
		    return Execute<Request<CDM.SigDataContract>, Response<DataContractBase>>(Channel.CreateSig, request);
		}

		public Response<DataContractBase> CreateSpecialConsideration(Request<CDM.SpecialConsiderationDataContract> request)
		{
		    return Execute<Request<CDM.SpecialConsiderationDataContract>, Response<DataContractBase>>(Channel.CreateSpecialConsideration, request);
		}

		public Response<DataContractBase> CreateSpecialProgram(Request<CDM.SpecialProgramDataContract> request)
		{
		    return Execute<Request<CDM.SpecialProgramDataContract>, Response<DataContractBase>>(Channel.CreateSpecialProgram, request);
		}

		public Response<DataContractBase> CreateSpecialProgramType(Request<CDM.SpecialProgramTypeDataContract> request)
		{
		    return Execute<Request<CDM.SpecialProgramTypeDataContract>, Response<DataContractBase>>(Channel.CreateSpecialProgramType, request);
		}

		public Response<DataContractBase> CreateSupplier(Request<CDM.SupplierDataContract> request)
		{
		    return Execute<Request<CDM.SupplierDataContract>, Response<DataContractBase>>(Channel.CreateSupplier, request);
		}

		/// <summary>
		/// Task progression, its data and its detail are three distinct contracts. Each is routed
		/// to its own channel operation, and the method names differ only in suffix.
		/// </summary>
		public Response<DataContractBase> CreateTaskProgression(Request<CDM.TaskProgressionDataContract> request)
		{
		    return Execute<Request<CDM.TaskProgressionDataContract>, Response<DataContractBase>>(Channel.CreateTaskProgression, request);
		}

		public Response<DataContractBase> CreateTaskProgressionData(Request<CDM.TaskProgressionDataDataContract> request)
		{
		    return Execute<Request<CDM.TaskProgressionDataDataContract>, Response<DataContractBase>>(Channel.CreateTaskProgressionData, request);
		}

		public Response<DataContractBase> CreateTaskProgressionDetail(Request<CDM.TaskProgressionDetailDataContract> request)
		{
		    return Execute<Request<CDM.TaskProgressionDetailDataContract>, Response<DataContractBase>>(Channel.CreateTaskProgressionDetail, request);
		}

		/// <summary>
		/// The tenant and third party operations that follow use the same pass-through pattern. Any
		/// fault handling or credential use comes from Execute and the CredentialChannel base,
		/// since nothing is added here.
		/// </summary>
		public Response<DataContractBase> CreateTenant(Request<CDM.TenantDataContract> request)
		{
		    return Execute<Request<CDM.TenantDataContract>, Response<DataContractBase>>(Channel.CreateTenant, request);
		}

		public Response<DataContractBase> CreateTenantModule(Request<CDM.TenantModuleDataContract> request)
		{
		    return Execute<Request<CDM.TenantModuleDataContract>, Response<DataContractBase>>(Channel.CreateTenantModule, request);
		}

		public Response<DataContractBase> CreateTenantThirdPartyConfiguration(Request<CDM.TenantThirdPartyConfigurationDataContract> request)
		{
		    return Execute<Request<CDM.TenantThirdPartyConfigurationDataContract>, Response<DataContractBase>>(Channel.CreateTenantThirdPartyConfiguration, request);
		}

		public Response<DataContractBase> CreateTenantType(Request<CDM.TenantTypeDataContract> request)
		{
		    return Execute<Request<CDM.TenantTypeDataContract>, Response<DataContractBase>>(Channel.CreateTenantType, request);
		}

		public Response<DataContractBase> CreateThirdParty(Request<CDM.ThirdPartyDataContract> request)
		{
		    return Execute<Request<CDM.ThirdPartyDataContract>, Response<DataContractBase>>(Channel.CreateThirdParty, request);
		}

		public Response<DataContractBase> CreateThirdPartySupplier(Request<CDM.ThirdPartySupplierDataContract> request)
		{
		    return Execute<Request<CDM.ThirdPartySupplierDataContract>, Response<DataContractBase>>(Channel.CreateThirdPartySupplier, request);
		}

		/// <summary>
		/// The CreateUpdate methods take contracts from the CDM.Meta namespace instead of CDM
		/// directly. Nothing here chooses between create and update: the request goes to the single
		/// channel operation either way.
		/// </summary>
		public Response<DataContractBase> CreateUpdateHealthProfessionalMeta(Request<CDM.Meta.HealthProfessionalMetaDataContract> request)
		{
		    return Execute<Request<CDM.Meta.HealthProfessionalMetaDataContract>, Response<DataContractBase>>(Channel.CreateUpdateHealthProfessionalMeta, request);
		}

		public Response<DataContractBase> CreateUpdatePackMeta(Request<CDM.Meta.PackMetaDataContract> request)
		{
		    return Execute<Request<CDM.Meta.PackMetaDataContract>, Response<DataContractBase>>(Channel.CreateUpdatePackMeta, request);
		}

		/// <summary>
		/// There are eight pricing grid meta operations: cost, days supply, fixed, mixed, product,
		/// quantity, rounding and unit. Each has its own contract type, and they share no code
		/// beyond Execute.
		/// </summary>
		public Response<DataContractBase> CreateUpdatePricingCostGridMeta(Request<CDM.Meta.PricingCostGridMetaDataContract> request)
		{
		    return Execute<Request<CDM.Meta.PricingCostGridMetaDataContract>, Response<DataContractBase>>(Channel.CreateUpdatePricingCostGridMeta, request);
		}

		public Response<DataContractBase> CreateUpdatePricingDaysSupplyGridMeta(Request<CDM.Meta.PricingDaysSupplyGridMetaDataContract> request)
		{
		    return Execute<Request<CDM.Meta.PricingDaysSupplyGridMetaDataContract>, Response<DataContractBase>>(Channel.CreateUpdatePricingDaysSupplyGridMeta, request);
		}

		public Response<DataContractBase> CreateUpdatePricingFixedGridMeta(Request<CDM.Meta.PricingFixedGridMetaDataContract> request)
		{
		    return Execute<Request<CDM.Meta.PricingFixedGridMetaDataContract>, Response<DataContractBase>>(Channel.CreateUpdatePricingFixedGridMeta, request);
		}

		public Response<DataContractBase> CreateUpdatePricingMixedGridMeta(Request<CDM.Meta.PricingMixedGridMetaDataContract> request)
		{
		    return Execute<Request<CDM.Meta.PricingMixedGridMetaDataContract>, Response<DataContractBase>>(Channel.CreateUpdatePricingMixedGridMeta, request);
		}

		public Response<DataContractBase> CreateUpdatePricingProductGridMeta(Request<CDM.Meta.PricingProductGridMetaDataContract> request)
		{
		    return Execute<Request<CDM.Meta.PricingProductGridMetaDataContract>, Response<DataContractBase>>(Channel.CreateUpdatePricingProductGridMeta, request);
		}

		/// <summary>
		/// The quantity grid follows the same pattern as the other grid meta calls. Only the
		/// contract type and the channel operation change.
		/// </summary>
		public Response<DataContractBase> CreateUpdatePricingQuantityGridMeta(Request<CDM.Meta.PricingQuantityGridMetaDataContract> request)
		{
		    return Execute<Request<CDM.Meta.PricingQuantityGridMetaDataContract>, Response<DataContractBase>>(Channel.CreateUpdatePricingQuantityGridMeta, request);
		}

		public Response<DataContractBase> CreateUpdatePricingRoundingGridMeta(Request<CDM.Meta.PricingRoundingGridMetaDataContract> request)
		{
		    return Execute<Request<CDM.Meta.PricingRoundingGridMetaDataContract>, Response<DataContractBase>>(Channel.CreateUpdatePricingRoundingGridMeta, request);
		}

		public Response<DataContractBase> CreateUpdatePricingUnitGridMeta(Request<CDM.Meta.PricingUnitGridMetaDataContract> request)
		{
		    return Execute<Request<CDM.Meta.PricingUnitGridMetaDataContract>, Response<DataContractBase>>(Channel.CreateUpdatePricingUnitGridMeta, request);
		}

		/// <summary>
		/// Product meta uses the same CreateUpdate form as the health professional and pack meta
		/// calls above. It is kept apart from CreateWarningCode and CreateProductWarningCode, which
		/// take plain CDM contracts.
		/// </summary>
		public Response<DataContractBase> CreateUpdateProductMeta(Request<CDM.Meta.ProductMetaDataContract> request)
		{
		    return Execute<Request<CDM.Meta.ProductMetaDataContract>, Response<DataContractBase>>(Channel.CreateUpdateProductMeta, request);
		}

		public Response<DataContractBase> CreateWarningCode(Request<CDM.WarningCodeDataContract> request)
		{
		    return Execute<Request<CDM.WarningCodeDataContract>, Response<DataContractBase>>(Channel.CreateWarningCode, request);
		}

		public Response<DataContractBase> CreateWorkStation(Request<CDM.WorkStationDataContract> request)
		{
		    return Execute<Request<CDM.WorkStationDataContract>, Response<DataContractBase>>(Channel.CreateWorkStation, request);
		}

		/// <summary>
		/// Unlike the create methods, this takes a Request&lt;System.Guid&gt; that carries only an
		/// identifier. It returns an array of ProductsGroupPackDataContract, so the caller gets
		/// pack contracts back instead of a base contract.
		/// </summary>
		public Response<CDM.ProductsGroupPackDataContract[]> DecreaseProductsGroupPackPriority(Request<System.Guid> request)
		{
		    return Execute<Request<System.Guid>, Response<CDM.ProductsGroupPackDataContract[]>>(Channel.DecreaseProductsGroupPackPriority, request);
		}

		/// <summary>
		/// The request is typed as DataContractBase, so any contract derived from it compiles as an
		/// argument. The channel operation receives it as that base type and returns the same base
		/// response type as the create methods.
		/// </summary>
		public Response<DataContractBase> DeleteAdjudicatorConfiguration(Request<DataContractBase> request)
		{
		    return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteAdjudicatorConfiguration, request);
		}
	}
}
