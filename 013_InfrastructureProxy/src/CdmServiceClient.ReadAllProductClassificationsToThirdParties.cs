/*
 * Exposes a block of read operations of the CDM service client by forwarding each one to the
 * matching operation on the channel held by the CredentialChannel base class. Every public method
 * takes a typed Request wrapper and hands it, unchanged, to the shared Execute helper together
 * with a delegate bound to the channel operation of the same name. It then returns whatever typed
 * Response Execute produces. The methods keep no state of their own; the one thing they share is
 * base.Channel, read once per call when the delegate is built. Inputs are an EmptyDataContract, a
 * single Guid or string, an array of Guids or strings, or a dedicated criteria contract; outputs
 * wrap arrays, except five operations that wrap IEnumerable sequences.
 */
namespace Infrastructure.Proxy
{
    internal partial class CdmServiceClient : Infrastructure.Common.Service.CredentialChannel<Infrastructure.Interface.ICdmServiceClientChannel>, Infrastructure.Interface.IEndPointAddress, Infrastructure.Interface.ICdmService, Infrastructure.Interface.IRequestResponseService
    {
        /// <summary>
        /// Takes a single Guid as its input. Like every method here, it adds no checks or
        /// transformation of its own, so its result is whatever Execute returns for the channel
        /// call.
        /// </summary>
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.ProductClassificationDataContract[]> ReadAllProductClassifications(Infrastructure.DataContract.Message.Request<System.Guid> request)
        {
            // The two explicit type arguments tell Execute which request and response types are in
            // play. The method group base.Channel.ReadAllProductClassifications must convert to
            // the delegate type Execute expects for them, so a signature change on either side
            // stops compilation. base.Channel is evaluated here, before Execute runs, so the
            // delegate stays bound to that channel instance for the whole call.
            return this.Execute<Infrastructure.DataContract.Message.Request<System.Guid>, Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.ProductClassificationDataContract[]>>(base.Channel.ReadAllProductClassifications, request);
        }
        
        /// <summary>
        /// Needs no filtering input: the payload type is EmptyDataContract. Callers must still
        /// supply a Request wrapper because both this method and the channel operation take one.
        /// </summary>
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.ProductConversionKeyDataContract[]> ReadAllProductConversionKeys(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract> request)
        {
            // Uses the same pattern as the Guid-based methods; only the request type argument
            // differs, and it has to be the EmptyDataContract wrapper to match the channel
            // signature.
            return this.Execute<Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract>, Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.ProductConversionKeyDataContract[]>>(base.Channel.ReadAllProductConversionKeys, request);
        }
        
        /// <summary>
        /// The only method in this block whose payload is an array of Guids. It does not inspect
        /// that array, so a null or empty array is passed on exactly as given.
        /// </summary>
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.ProductImageDataContract[]> ReadAllProductImages(Infrastructure.DataContract.Message.Request<System.Guid[]> request)
        {
            // The response type argument must name the ProductImageDataContract array, matching
            // what the channel operation returns.
            return this.Execute<Infrastructure.DataContract.Message.Request<System.Guid[]>, Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.ProductImageDataContract[]>>(base.Channel.ReadAllProductImages, request);
        }
        
        /// <summary>
        /// Single-Guid lookup whose shape is identical to ReadAllProductClassifications apart from
        /// the element type of the returned array.
        /// </summary>
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.ProductIngredientDataContract[]> ReadAllProductIngredients(Infrastructure.DataContract.Message.Request<System.Guid> request)
        {
            return this.Execute<Infrastructure.DataContract.Message.Request<System.Guid>, Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.ProductIngredientDataContract[]>>(base.Channel.ReadAllProductIngredients, request);
        }
        
        /// <summary>
        /// Another single-Guid read; the Guid goes no further than the Request wrapper, which is
        /// handed to Execute untouched.
        /// </summary>
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.ProductSigDataContract[]> ReadAllProductSigs(Infrastructure.DataContract.Message.Request<System.Guid> request)
        {
            return this.Execute<Infrastructure.DataContract.Message.Request<System.Guid>, Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.ProductSigDataContract[]>>(base.Channel.ReadAllProductSigs, request);
        }
        
        /// <summary>
        /// Single-Guid read returning ProductThirdPartyCoverageDataContract items in an array
        /// wrapped in a Response.
        /// </summary>
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.ProductThirdPartyCoverageDataContract[]> ReadAllProductThirdPartyCoverages(Infrastructure.DataContract.Message.Request<System.Guid> request)
        {
            return this.Execute<Infrastructure.DataContract.Message.Request<System.Guid>, Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.ProductThirdPartyCoverageDataContract[]>>(base.Channel.ReadAllProductThirdPartyCoverages, request);
        }
        
        /// <summary>
        /// Takes no input and returns ProductThirdPartyProgramInfoForConversion items. Unlike most
        /// elements in this block, that type name carries no DataContract suffix.
        /// </summary>
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.ProductThirdPartyProgramInfoForConversion[]> ReadAllProductThirdPartyProgramForConversion(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract> request)
        {
            // The response type argument repeats the non-suffixed
            // ProductThirdPartyProgramInfoForConversion type exactly as the method signature
            // declares it, so the delegate conversion matches.
            return this.Execute<Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract>, Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.ProductThirdPartyProgramInfoForConversion[]>>(base.Channel.ReadAllProductThirdPartyProgramForConversion, request);
        }
        
        /// <summary>
        /// Single-Guid read of third-party program contracts; it is distinct from the input-free
        /// conversion variant just above.
        /// </summary>
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.ProductThirdPartyProgramDataContract[]> ReadAllProductThirdPartyPrograms(Infrastructure.DataContract.Message.Request<System.Guid> request)
        {
            return this.Execute<Infrastructure.DataContract.Message.Request<System.Guid>, Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.ProductThirdPartyProgramDataContract[]>>(base.Channel.ReadAllProductThirdPartyPrograms, request);
        }
        
        /// <summary>
        /// Single-Guid read of third-party special considerations. ReadAllSpecialConsiderations
        /// further down takes no input instead.
        /// </summary>
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.ProductThirdPartySpecialConsiderationDataContract[]> ReadAllProductThirdPartySpecialConsiderations(Infrastructure.DataContract.Message.Request<System.Guid> request)
        {
            return this.Execute<Infrastructure.DataContract.Message.Request<System.Guid>, Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.ProductThirdPartySpecialConsiderationDataContract[]>>(base.Channel.ReadAllProductThirdPartySpecialConsiderations, request);
        }
        
        /// <summary>
        /// Single-Guid read returning an array of warning code contracts.
        /// </summary>
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.ProductWarningCodeDataContract[]> ReadAllProductWarningCodes(Infrastructure.DataContract.Message.Request<System.Guid> request)
        {
            return this.Execute<Infrastructure.DataContract.Message.Request<System.Guid>, Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.ProductWarningCodeDataContract[]>>(base.Channel.ReadAllProductWarningCodes, request);
        }
        
        /// <summary>
        /// Input-free read returning an array of ProductsGroupDataContract.
        /// ReadAllProductsGroupWithPacks declares the same response type, so the two differ only in
        /// the channel operation they call.
        /// </summary>
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.ProductsGroupDataContract[]> ReadAllProductsGroup(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract> request)
        {
            return this.Execute<Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract>, Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.ProductsGroupDataContract[]>>(base.Channel.ReadAllProductsGroup, request);
        }
        
        /// <summary>
        /// Takes a Guid and returns pack contracts, unlike the two group reads around it, which
        /// take no input.
        /// </summary>
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.ProductsGroupPackDataContract[]> ReadAllProductsGroupPack(Infrastructure.DataContract.Message.Request<System.Guid> request)
        {
            return this.Execute<Infrastructure.DataContract.Message.Request<System.Guid>, Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.ProductsGroupPackDataContract[]>>(base.Channel.ReadAllProductsGroupPack, request);
        }
        
        /// <summary>
        /// Binds to the channel's ReadAllProductsGroupWithPacks. Pointing this delegate at
        /// ReadAllProductsGroup would still compile, since both share the same signature, so the
        /// method group name is the only thing keeping the two calls apart.
        /// </summary>
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.ProductsGroupDataContract[]> ReadAllProductsGroupWithPacks(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract> request)
        {
            return this.Execute<Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract>, Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.ProductsGroupDataContract[]>>(base.Channel.ReadAllProductsGroupWithPacks, request);
        }
        
        /// <summary>
        /// Input-free read returning an array of professional type contracts.
        /// </summary>
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.ProfessionalTypeDataContract[]> ReadAllProfessionalTypes(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract> request)
        {
            return this.Execute<Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract>, Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.ProfessionalTypeDataContract[]>>(base.Channel.ReadAllProfessionalTypes, request);
        }
        
        /// <summary>
        /// Input-free read returning an array of province contracts.
        /// </summary>
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.ProvinceDataContract[]> ReadAllProvince(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract> request)
        {
            return this.Execute<Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract>, Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.ProvinceDataContract[]>>(base.Channel.ReadAllProvince, request);
        }
        
        /// <summary>
        /// Takes a dedicated ReadAllMappingIdentifiersDataContract as its criteria rather than a
        /// Guid. It is the first of five methods here whose payload is an IEnumerable rather than
        /// an array.
        /// </summary>
        public Infrastructure.DataContract.Message.Response<System.Collections.Generic.IEnumerable<Infrastructure.DataContract.CDM.ApprovedMappingDataContract>> ReadAllRelevantMappingIdentifiers(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.CDM.ReadAllMappingIdentifiersDataContract> request)
        {
            // Because the payload is typed as IEnumerable, callers that need a count or indexed
            // access must enumerate it or copy it into a collection themselves.
            return this.Execute<Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.CDM.ReadAllMappingIdentifiersDataContract>, Infrastructure.DataContract.Message.Response<System.Collections.Generic.IEnumerable<Infrastructure.DataContract.CDM.ApprovedMappingDataContract>>>(base.Channel.ReadAllRelevantMappingIdentifiers, request);
        }
        
        /// <summary>
        /// Input-free read whose payload is an IEnumerable of role contracts.
        /// </summary>
        public Infrastructure.DataContract.Message.Response<System.Collections.Generic.IEnumerable<Infrastructure.DataContract.CDM.RoleDataContract>> ReadAllRole(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract> request)
        {
            return this.Execute<Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract>, Infrastructure.DataContract.Message.Response<System.Collections.Generic.IEnumerable<Infrastructure.DataContract.CDM.RoleDataContract>>>(base.Channel.ReadAllRole, request);
        }
        
        /// <summary>
        /// Input-free read of every role access entry as an IEnumerable. ReadAllRoleAccessByRole
        /// returns the same element type for a single Guid.
        /// </summary>
        public Infrastructure.DataContract.Message.Response<System.Collections.Generic.IEnumerable<Infrastructure.DataContract.CDM.RoleAccessDataContract>> ReadAllRoleAccess(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract> request)
        {
            return this.Execute<Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract>, Infrastructure.DataContract.Message.Response<System.Collections.Generic.IEnumerable<Infrastructure.DataContract.CDM.RoleAccessDataContract>>>(base.Channel.ReadAllRoleAccess, request);
        }
        
        /// <summary>
        /// Declares the same response type as ReadAllRoleAccess, so the Guid request type is what
        /// tells the two channel operations apart at compile time.
        /// </summary>
        public Infrastructure.DataContract.Message.Response<System.Collections.Generic.IEnumerable<Infrastructure.DataContract.CDM.RoleAccessDataContract>> ReadAllRoleAccessByRole(Infrastructure.DataContract.Message.Request<System.Guid> request)
        {
            // Both type arguments must match the Guid-based channel operation; using the
            // EmptyDataContract request type here would not convert to this method group.
            return this.Execute<Infrastructure.DataContract.Message.Request<System.Guid>, Infrastructure.DataContract.Message.Response<System.Collections.Generic.IEnumerable<Infrastructure.DataContract.CDM.RoleAccessDataContract>>>(base.Channel.ReadAllRoleAccessByRole, request);
        }
        
        /// <summary>
        /// Input-free read returning an array of SigDataContract. ReadAllProductSigs returns a
        /// different element type for a given Guid.
        /// </summary>
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.SigDataContract[]> ReadAllSig(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract> request)
        {
            return this.Execute<Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract>, Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.SigDataContract[]>>(base.Channel.ReadAllSig, request);
        }
        
        /// <summary>
        /// Input-free read of special considerations, as opposed to the Guid-keyed third-party
        /// variant above.
        /// </summary>
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.SpecialConsiderationDataContract[]> ReadAllSpecialConsiderations(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract> request)
        {
            return this.Execute<Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract>, Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.SpecialConsiderationDataContract[]>>(base.Channel.ReadAllSpecialConsiderations, request);
        }
        
        /// <summary>
        /// Input-free read returning an array of special program contracts.
        /// </summary>
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.SpecialProgramDataContract[]> ReadAllSpecialProgram(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract> request)
        {
            return this.Execute<Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract>, Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.SpecialProgramDataContract[]>>(base.Channel.ReadAllSpecialProgram, request);
        }
        
        /// <summary>
        /// Input-free read returning an array of special program type contracts.
        /// </summary>
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.SpecialProgramTypeDataContract[]> ReadAllSpecialProgramTypes(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract> request)
        {
            return this.Execute<Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract>, Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.SpecialProgramTypeDataContract[]>>(base.Channel.ReadAllSpecialProgramTypes, request);
        }
        
        /// <summary>
        /// Input-free read returning an array of supplier contracts.
        /// </summary>
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.SupplierDataContract[]> ReadAllSuppliers(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract> request)
        {
            return this.Execute<Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract>, Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.SupplierDataContract[]>>(base.Channel.ReadAllSuppliers, request);
        }
        
        /// <summary>
        /// Single-Guid read returning task progression data items.
        /// </summary>
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.TaskProgressionDataDataContract[]> ReadAllTaskProgressionData(Infrastructure.DataContract.Message.Request<System.Guid> request)
        {
            return this.Execute<Infrastructure.DataContract.Message.Request<System.Guid>, Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.TaskProgressionDataDataContract[]>>(base.Channel.ReadAllTaskProgressionData, request);
        }
        
        /// <summary>
        /// Single-Guid read returning task progression detail items. Its request shape matches
        /// ReadAllTaskProgressionData, but its element type differs.
        /// </summary>
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.TaskProgressionDetailDataContract[]> ReadAllTaskProgressionDetail(Infrastructure.DataContract.Message.Request<System.Guid> request)
        {
            return this.Execute<Infrastructure.DataContract.Message.Request<System.Guid>, Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.TaskProgressionDetailDataContract[]>>(base.Channel.ReadAllTaskProgressionDetail, request);
        }
        
        /// <summary>
        /// Input-free read returning an array of tenant module contracts.
        /// </summary>
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.TenantModuleDataContract[]> ReadAllTenantModule(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract> request)
        {
            return this.Execute<Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract>, Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.TenantModuleDataContract[]>>(base.Channel.ReadAllTenantModule, request);
        }
        
        /// <summary>
        /// Takes a TenantThirdPartyConfigurationReadAllByThirdPartiesDataContract as its criteria
        /// and returns an array. The same element type comes back from
        /// ReadAllTenantThirdPartyConfigurations, which takes no input, and as an IEnumerable from
        /// the ForTenants method.
        /// </summary>
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.TenantThirdPartyConfigurationDataContract[]> ReadAllTenantThirdPartyConfigurationByThirdParties(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.CDM.TenantThirdPartyConfigurationReadAllByThirdPartiesDataContract> request)
        {
            return this.Execute<Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.CDM.TenantThirdPartyConfigurationReadAllByThirdPartiesDataContract>, Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.TenantThirdPartyConfigurationDataContract[]>>(base.Channel.ReadAllTenantThirdPartyConfigurationByThirdParties, request);
        }
        
        /// <summary>
        /// Input-free read of tenant third-party configurations, returned as an array.
        /// </summary>
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.TenantThirdPartyConfigurationDataContract[]> ReadAllTenantThirdPartyConfigurations(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract> request)
        {
            return this.Execute<Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract>, Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.TenantThirdPartyConfigurationDataContract[]>>(base.Channel.ReadAllTenantThirdPartyConfigurations, request);
        }
        
        /// <summary>
        /// Last of the IEnumerable-returning methods. Its criteria come in a
        /// ReadTenantThirdPartyConfigurationsDataContract, so the three tenant configuration reads
        /// differ in both request and response shape.
        /// </summary>
        public Infrastructure.DataContract.Message.Response<System.Collections.Generic.IEnumerable<Infrastructure.DataContract.CDM.TenantThirdPartyConfigurationDataContract>> ReadAllTenantThirdPartyConfigurationsForTenants(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.CDM.ReadTenantThirdPartyConfigurationsDataContract> request)
        {
            return this.Execute<Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.CDM.ReadTenantThirdPartyConfigurationsDataContract>, Infrastructure.DataContract.Message.Response<System.Collections.Generic.IEnumerable<Infrastructure.DataContract.CDM.TenantThirdPartyConfigurationDataContract>>>(base.Channel.ReadAllTenantThirdPartyConfigurationsForTenants, request);
        }
        
        /// <summary>
        /// Input-free read returning an array of tenant type contracts.
        /// </summary>
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.TenantTypeDataContract[]> ReadAllTenantTypes(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract> request)
        {
            return this.Execute<Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract>, Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.TenantTypeDataContract[]>>(base.Channel.ReadAllTenantTypes, request);
        }
        
        /// <summary>
        /// Input-free read returning every tenant contract as an array. The two methods that follow
        /// return the same type narrowed by application node.
        /// </summary>
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.TenantDataContract[]> ReadAllTenants(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract> request)
        {
            return this.Execute<Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract>, Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.TenantDataContract[]>>(base.Channel.ReadAllTenants, request);
        }
        
        /// <summary>
        /// Takes a single string. This method does not check it, so null or empty strings reach the
        /// channel operation as given.
        /// </summary>
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.TenantDataContract[]> ReadAllTenantsForApplicationNode(Infrastructure.DataContract.Message.Request<string> request)
        {
            return this.Execute<Infrastructure.DataContract.Message.Request<string>, Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.TenantDataContract[]>>(base.Channel.ReadAllTenantsForApplicationNode, request);
        }
        
        /// <summary>
        /// The plural counterpart of the method above, taking an array of strings. It and
        /// ReadAllTenantsForApplicationNode can only be told apart by name and request type, since
        /// both return TenantDataContract arrays.
        /// </summary>
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.TenantDataContract[]> ReadAllTenantsForApplicationNodes(Infrastructure.DataContract.Message.Request<string[]> request)
        {
            return this.Execute<Infrastructure.DataContract.Message.Request<string[]>, Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.TenantDataContract[]>>(base.Channel.ReadAllTenantsForApplicationNodes, request);
        }
        
        /// <summary>
        /// Input-free read returning an array of third-party contracts; it closes this block of
        /// forwarding methods and follows the same Execute pattern as all the others.
        /// </summary>
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.ThirdPartyDataContract[]> ReadAllThirdParties(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract> request)
        {
            return this.Execute<Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract>, Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.ThirdPartyDataContract[]>>(base.Channel.ReadAllThirdParties, request);
        }
    }
}
