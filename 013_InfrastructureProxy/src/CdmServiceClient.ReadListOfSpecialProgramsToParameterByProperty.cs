namespace Infrastructure.Proxy
{
    using System;
    using System.Collections.Generic;
    using Infrastructure.Common.Service;
    using Infrastructure.DataContract;
    using Infrastructure.DataContract.CDM;
    using Infrastructure.DataContract.Common;
    using Infrastructure.DataContract.Message;
    using Infrastructure.Interface;

    
    ///<Summary>
    /// Class representing the service client for the CdmService web service.
    ///</Summary>
    internal partial class CdmServiceClient : global::Infrastructure.Common.Service.CredentialChannel<global::Infrastructure.Interface.ICdmServiceClientChannel>, global::Infrastructure.Interface.IEndPointAddress, global::Infrastructure.Interface.ICdmService, global::Infrastructure.Interface.IRequestResponseService
    {
		
		/// <summary>
		/// Call ReadListOfSpecialPrograms of the web service CdmService
		/// </summary>
		public  global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.SpecialProgramDataContract[]> ReadListOfSpecialPrograms(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.Common.GuidListDataContract> request)
		{
			// Naming this.Channel.ReadListOfSpecialPrograms as a method group reads the Channel
			// property here, before Execute runs, so the delegate is bound to whichever channel
			// instance Channel returns at this moment. Every method below forwards to Execute in
			// the same way.
			return this.Execute(this.Channel.ReadListOfSpecialPrograms, request);
		}
		/// <summary>
		/// Call ReadListOfSuppliers of the web service CdmService
		/// </summary>
		public  global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.SupplierDataContract[]> ReadListOfSuppliers(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.Common.GuidListDataContract> request)
		{
			// The list reads in this block all take a GuidListDataContract and return an array of
			// the matching data contract. The ids to read travel inside the request envelope
			// rather than as a separate argument.
			return this.Execute(this.Channel.ReadListOfSuppliers, request);
		}
		/// <summary>
		/// Call ReadListOfTaskProgressionDatas of the web service CdmService
		/// </summary>
		public  global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.TaskProgressionDataDataContract[]> ReadListOfTaskProgressionDatas(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.Common.GuidListDataContract> request)
		{
			return this.Execute(this.Channel.ReadListOfTaskProgressionDatas, request);
		}
		/// <summary>
		/// Call ReadListOfTaskProgressionDetails of the web service CdmService
		/// </summary>
		public  global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.TaskProgressionDetailDataContract[]> ReadListOfTaskProgressionDetails(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.Common.GuidListDataContract> request)
		{
			return this.Execute(this.Channel.ReadListOfTaskProgressionDetails, request);
		}
		/// <summary>
		/// Call ReadListOfTaskProgressions of the web service CdmService
		/// </summary>
		public  global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.TaskProgressionDataContract[]> ReadListOfTaskProgressions(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.Common.GuidListDataContract> request)
		{
			return this.Execute(this.Channel.ReadListOfTaskProgressions, request);
		}
		/// <summary>
		/// Call ReadListOfTenantThirdPartyConfigurations of the web service CdmService
		/// </summary>
		public  global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.TenantThirdPartyConfigurationDataContract[]> ReadListOfTenantThirdPartyConfigurations(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.Common.GuidListDataContract> request)
		{
			return this.Execute(this.Channel.ReadListOfTenantThirdPartyConfigurations, request);
		}
		/// <summary>
		/// Call ReadListOfTenantTypes of the web service CdmService
		/// </summary>
		public  global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.TenantTypeDataContract[]> ReadListOfTenantTypes(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.Common.GuidListDataContract> request)
		{
			return this.Execute(this.Channel.ReadListOfTenantTypes, request);
		}
		/// <summary>
		/// Call ReadListOfTenants of the web service CdmService
		/// </summary>
		public  global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.TenantDataContract[]> ReadListOfTenants(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.Common.GuidListDataContract> request)
		{
			return this.Execute(this.Channel.ReadListOfTenants, request);
		}
		/// <summary>
		/// Call ReadListOfThirdParties of the web service CdmService
		/// </summary>
		public  global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.ThirdPartyDataContract[]> ReadListOfThirdParties(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.Common.GuidListDataContract> request)
		{
			return this.Execute(this.Channel.ReadListOfThirdParties, request);
		}
		/// <summary>
		/// Call ReadListOfThirdPartySpecialConsiderations of the web service CdmService
		/// </summary>
		public  global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.ThirdPartySpecialConsiderationDataContract[]> ReadListOfThirdPartySpecialConsiderations(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.Common.GuidListDataContract> request)
		{
			return this.Execute(this.Channel.ReadListOfThirdPartySpecialConsiderations, request);
		}
		/// <summary>
		/// Call ReadListOfThirdPartySuppliers of the web service CdmService
		/// </summary>
		public  global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.ThirdPartySupplierDataContract[]> ReadListOfThirdPartySuppliers(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.Common.GuidListDataContract> request)
		{
			return this.Execute(this.Channel.ReadListOfThirdPartySuppliers, request);
		}
		/// <summary>
		/// Call ReadListOfWarningCodes of the web service CdmService
		/// </summary>
		public  global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.WarningCodeDataContract[]> ReadListOfWarningCodes(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.Common.GuidListDataContract> request)
		{
			// Same shape as the other list reads. Only the payload type in the response differs.
			return this.Execute(this.Channel.ReadListOfWarningCodes, request);
		}
		/// <summary>
		/// Call ReadListOfWorkStations of the web service CdmService
		/// </summary>
		public  global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.WorkStationDataContract[]> ReadListOfWorkStations(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.Common.GuidListDataContract> request)
		{
			return this.Execute(this.Channel.ReadListOfWorkStations, request);
		}
		/// <summary>
		/// Call ReadListProductsGroup of the web service CdmService
		/// </summary>
		public  global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.ProductsGroupDataContract[]> ReadListProductsGroup(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.Common.GuidListDataContract> request)
		{
			// This is the only list read in this block whose name lacks "Of". Its channel member
			// carries the same name, so the two must be renamed together.
			return this.Execute(this.Channel.ReadListProductsGroup, request);
		}
		/// <summary>
		/// Call ReadListProductsGroupPack of the web service CdmService
		/// </summary>
		public  global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.ProductsGroupPackDataContract[]> ReadListProductsGroupPack(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.Common.GuidListDataContract> request)
		{
			return this.Execute(this.Channel.ReadListProductsGroupPack, request);
		}
		/// <summary>
		/// Call ReadManufacturer of the web service CdmService
		/// </summary>
		public  global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.ManufacturerDataContract> ReadManufacturer(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.DataContractBase> request)
		{
			// Single-record reads such as this one take a plain DataContractBase as the request
			// payload and return one contract rather than an array.
			return this.Execute(this.Channel.ReadManufacturer, request);
		}
		/// <summary>
		/// Call ReadMany of the web service CdmService
		/// </summary>
		public  global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.SpecialConsiderationDataContract[]> ReadMany(global::Infrastructure.DataContract.Message.Request<global::System.Guid[]> request)
		{
			// Unlike the list reads, ReadMany takes a raw Guid array and not a
			// GuidListDataContract. Going by the signature, it returns
			// SpecialConsiderationDataContract items, which its name does not say.
			return this.Execute(this.Channel.ReadMany, request);
		}
		/// <summary>
		/// Call ReadMapping of the web service CdmService
		/// </summary>
		public  global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.MappingDataContract> ReadMapping(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.DataContractBase> request)
		{
			return this.Execute(this.Channel.ReadMapping, request);
		}
		/// <summary>
		/// Call ReadMappingAndChild of the web service CdmService
		/// </summary>
		public  global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.MappingDataContract> ReadMappingAndChild(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.CDM.ReadMappingDataContract> request)
		{
			// ReadMappingAndChild returns the same MappingDataContract as ReadMapping, but it
			// takes a ReadMappingDataContract as input instead of DataContractBase.
			return this.Execute(this.Channel.ReadMappingAndChild, request);
		}
		/// <summary>
		/// Call ReadMappingDashboard of the web service CdmService
		/// </summary>
		public  global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.MappingDashboardDataContract> ReadMappingDashboard(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.CDM.ReadMappingDashboardDataContract> request)
		{
			return this.Execute(this.Channel.ReadMappingDashboard, request);
		}
		/// <summary>
		/// Call ReadMappingTarget of the web service CdmService
		/// </summary>
		public  global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.MappingTargetDataContract> ReadMappingTarget(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.DataContractBase> request)
		{
			return this.Execute(this.Channel.ReadMappingTarget, request);
		}
		/// <summary>
		/// Call ReadMappingTargetsByReference of the web service CdmService
		/// </summary>
		public  global::Infrastructure.DataContract.Message.Response<System.Collections.Generic.List<global::Infrastructure.DataContract.CDM.MappingTargetDataContract>> ReadMappingTargetsByReference(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.CDM.ReadMappingTargetsByReferenceDataContract> request)
		{
			// This is the only method here whose payload is a List<T> and not an array. Callers
			// that index or copy the result must expect List semantics, so switching it to an
			// array changes the public signature.
			return this.Execute(this.Channel.ReadMappingTargetsByReference, request);
		}
		/// <summary>
		/// Call ReadMarkup of the web service CdmService
		/// </summary>
		public  global::Infrastructure.DataContract.Message.Response<decimal> ReadMarkup(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.CDM.ReadMarkupDataContract> request)
		{
			// The payload is a decimal, which is a value type and cannot be null. A missing markup
			// therefore cannot be told apart from a null payload on the client side.
			return this.Execute(this.Channel.ReadMarkup, request);
		}
		/// <summary>
		/// Call ReadMedicalCondition of the web service CdmService
		/// </summary>
		public  global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.MedicalConditionDataContract> ReadMedicalCondition(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.DataContractBase> request)
		{
			return this.Execute(this.Channel.ReadMedicalCondition, request);
		}
		/// <summary>
		/// Call ReadPack of the web service CdmService
		/// </summary>
		public  global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.PackDataContract> ReadPack(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.DataContractBase> request)
		{
			return this.Execute(this.Channel.ReadPack, request);
		}
		/// <summary>
		/// Call ReadPackByCriteria of the web service CdmService
		/// </summary>
		public  global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.PackDataContract[]> ReadPackByCriteria(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.CDM.ReadPackByCriteriaDataContract> request)
		{
			// A criteria search returns an array and may yield several packs. ReadPack, by
			// contrast, returns a single PackDataContract.
			return this.Execute(this.Channel.ReadPackByCriteria, request);
		}
		/// <summary>
		/// Call ReadPackConfiguration of the web service CdmService
		/// </summary>
		public  global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.PackConfigurationDataContract> ReadPackConfiguration(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.DataContractBase> request)
		{
			return this.Execute(this.Channel.ReadPackConfiguration, request);
		}
		/// <summary>
		/// Call ReadPackConfigurationByPackUniqueId of the web service CdmService
		/// </summary>
		public  global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.PackConfigurationDataContract> ReadPackConfigurationByPackUniqueId(global::Infrastructure.DataContract.Message.Request<global::System.Guid> request)
		{
			// The request payload here is a bare Guid (the pack unique id) and not a
			// DataContractBase, so callers wrap the id directly in Request<Guid>.
			return this.Execute(this.Channel.ReadPackConfigurationByPackUniqueId, request);
		}
		/// <summary>
		/// Call ReadPackConfigurationByPackUniqueIdOrDefault of the web service CdmService
		/// </summary>
		public  global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.PackConfigurationDataContract> ReadPackConfigurationByPackUniqueIdOrDefault(global::Infrastructure.DataContract.Message.Request<global::System.Guid> request)
		{
			// This method has the same request and response types as
			// ReadPackConfigurationByPackUniqueId. The two differ only in which channel operation
			// they call, so swapping the delegates would go unnoticed by the compiler.
			return this.Execute(this.Channel.ReadPackConfigurationByPackUniqueIdOrDefault, request);
		}
		/// <summary>
		/// Call ReadPackPrescriptionUnitInformations of the web service CdmService
		/// </summary>
		public  global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.ReadPackPrescriptionUnitInformationsDataContract> ReadPackPrescriptionUnitInformations(global::Infrastructure.DataContract.Message.Request<global::System.Guid> request)
		{
			// The response type name begins with "Read" even though it is a result contract. It is
			// passed through unchanged, just as the other payloads are.
			return this.Execute(this.Channel.ReadPackPrescriptionUnitInformations, request);
		}
		/// <summary>
		/// Call ReadPackSize of the web service CdmService
		/// </summary>
		public  global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.PackSizeDataContract> ReadPackSize(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.DataContractBase> request)
		{
			return this.Execute(this.Channel.ReadPackSize, request);
		}
		/// <summary>
		/// Call ReadPackThirdPartyCoverage of the web service CdmService
		/// </summary>
		public  global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.PackThirdPartyCoverageDataContract> ReadPackThirdPartyCoverage(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.DataContractBase> request)
		{
			return this.Execute(this.Channel.ReadPackThirdPartyCoverage, request);
		}
		/// <summary>
		/// Call ReadPackUnit of the web service CdmService
		/// </summary>
		public  global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.PackUnitDataContract> ReadPackUnit(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.DataContractBase> request)
		{
			return this.Execute(this.Channel.ReadPackUnit, request);
		}
		/// <summary>
		/// Call ReadPacksInformations of the web service CdmService
		/// </summary>
		public  global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.PacksInformationsDataContract> ReadPacksInformations(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.CDM.ReadPacksInformationsDataContract> request)
		{
			// The pack information read takes its own request contract and returns one aggregate
			// contract, not an array.
			return this.Execute(this.Channel.ReadPacksInformations, request);
		}
		/// <summary>
		/// Call ReadParameter of the web service CdmService
		/// </summary>
		public  global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.ParameterDataContract> ReadParameter(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.DataContractBase> request)
		{
			return this.Execute(this.Channel.ReadParameter, request);
		}
		/// <summary>
		/// Call ReadParameterByProperty of the web service CdmService
		/// </summary>
		public  global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.ParameterDataContract> ReadParameterByProperty(global::Infrastructure.DataContract.Message.Request<global::System.Guid> request)
		{
			// ReadParameterByProperty takes a Guid, whereas ReadParameter takes a
			// DataContractBase. Both return a single ParameterDataContract.
			return this.Execute(this.Channel.ReadParameterByProperty, request);
		}
    }
}
