/*
 * Forwards create, update, delete, export and lookup requests to an IPharmacyCdmService client
 * held in the _client field, and every method follows the same sequence. It returns default at
 * once when _userContextSensitive.IsActive is false. Otherwise it calls ServiceRepair.AutoRepair,
 * then passes a method group of _client and the argument wrapped in Request<T> to
 * ServiceRepair.Execute. After the call it checks IsActive again before unwrapping the reply's
 * DataContract. Both helpers take _client by ref, so the instance that later calls use can change
 * between methods.
 */
namespace Infrastructure.Proxy
{
    using System;
    using System.Collections.Generic;
    using Infrastructure.Cache;
    using Infrastructure.Common.Context;
    using Infrastructure.Common.Service;
    using Infrastructure.DataContract.CDM;
    using Infrastructure.DataContract.CDM.Meta;
    using Infrastructure.DataContract.Common;
    using Infrastructure.DataContract.Enum;
    using Infrastructure.DataContract.Message;
    using Infrastructure.Interface;
    using Unity;
    using Infrastructure.DataContract;
    ///<summary>
    /// Simple generated WCF service client implementation.
    ///</summary>
    public partial class PharmacyCdmServiceSimpleClient : IPharmacyCdmServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        /// <summary>
        /// Creates TenantModule instance.
        /// </summary>
        /// <param name="request">TenantModuleDataContract appropriate to 'TenantModule' container</param>
        /// <returns>UniqueId</returns>
        public Guid CreateTenantModule(TenantModuleDataContract request)
        {
            // When the user context is inactive, this returns default(Guid), which is Guid.Empty,
            // without calling AutoRepair or the service, so a caller sees the same value it would
            // get from an empty id reply.
            if (!_userContextSensitive.IsActive) return default;
            // AutoRepair receives _client by ref and may leave a different instance in the field.
            // It runs first because the delegate argument on the next line is bound to whatever
            // _client holds at that moment.
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // C# evaluates arguments left to right, so _client.CreateTenantModule becomes a
            // delegate on the current instance even if Execute later reassigns _client through its
            // ref parameter. The final true is passed by every method here that reads a result,
            // and false by the two void deletes.
            var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.CreateTenantModule, new Request<TenantModuleDataContract>
            {
                DataContract = request
            }, true);
            // If the context went inactive while the call ran, the reply is dropped and Guid.Empty
            // is returned. The caller cannot tell this case from the early return above.
            if (!_userContextSensitive.IsActive) return default;
            // The id is read from the reply's DataContract, not from the request object, so the
            // caller gets whatever key the service put in the reply.
            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Creates TenantThirdPartyConfiguration instance.
        /// </summary>
        /// <param name="request">TenantThirdPartyConfigurationDataContract appropriate to 'TenantThirdPartyConfiguration' container</param>
        /// <returns>UniqueId</returns>
        public Guid CreateTenantThirdPartyConfiguration(TenantThirdPartyConfigurationDataContract request)
        {
            if (!_userContextSensitive.IsActive) return default;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // The caller's contract is placed in the Request wrapper as is. Nothing is copied or
            // checked here, so a null request is forwarded unchanged.
            var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.CreateTenantThirdPartyConfiguration, new Request<TenantThirdPartyConfigurationDataContract>
            {
                DataContract = request
            }, true);
            if (!_userContextSensitive.IsActive) return default;
            // As in CreateTenantModule, the returned key comes from the reply, not from the
            // request that was passed in.
            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Creates or updates meta pack.
        /// </summary>
        /// <param name="request">PackMetaDataContract</param>
        /// <returns>UniqueId</returns>
        public Guid CreateUpdatePackMeta(PackMetaDataContract request)
        {
            if (!_userContextSensitive.IsActive) return default;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // Creating and updating share this one remote method, so the same request shape serves
            // both. The wrapper adds nothing beyond the DataContract.
            var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.CreateUpdatePackMeta, new Request<PackMetaDataContract>
            {
                DataContract = request
            }, true);
            if (!_userContextSensitive.IsActive) return default;
            // For an update, the key read here is the one in the reply, so callers that keep their
            // own copy can compare the two.
            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Creates or updates meta product.
        /// </summary>
        /// <param name="request">ProductMetaDataContract</param>
        /// <returns>UniqueId</returns>
        public Guid CreateUpdateProductMeta(ProductMetaDataContract request)
        {
            if (!_userContextSensitive.IsActive) return default;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.CreateUpdateProductMeta, new Request<ProductMetaDataContract>
            {
                DataContract = request
            }, true);
            if (!_userContextSensitive.IsActive) return default;
            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Deletes all prices of the given price type.
        /// </summary>
        /// <param name="request">PriceType</param>
        /// <returns>DeleteAllPricesByType</returns>
        public Int32 DeleteAllPricesByType(PriceType request)
        {
            // For an Int32 result, default is 0, so an inactive context looks the same to the
            // caller as a reply of 0.
            if (!_userContextSensitive.IsActive) return default;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // The PriceType value itself is the DataContract. It is not wrapped in a
            // DataContractBase like the id-based deletes below.
            var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.DeleteAllPricesByType, new Request<PriceType>
            {
                DataContract = request
            }, true);
            if (!_userContextSensitive.IsActive) return default;
            // The reply's DataContract is the Int32 itself, unlike the Guid methods, which read
            // UniqueId off a contract.
            return result.DataContract;
        }

        /// <summary>
        /// Deletes Card instance.
        /// </summary>
        /// <param name="uniqueId">Specifies unique key of instance to delete</param>
        public void DeleteCard(Guid uniqueId)
        {
            // A void method can only return plainly here, so the caller gets no sign that the
            // delete was skipped.
            if (!_userContextSensitive.IsActive) return;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // The id is wrapped in a new DataContractBase with only UniqueId set. The false flag
            // matches the fact that the reply is discarded, and no second IsActive check follows
            // because nothing is returned.
            ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.DeleteCard, new Request<DataContractBase>
            {
                DataContract = new DataContractBase { UniqueId = uniqueId }
            }, false);
        }

        /// <summary>
        /// Deletes CompoundRecipe instance.
        /// </summary>
        /// <param name="uniqueId">Specifies unique key of instance to delete</param>
        /// <returns>UniqueId</returns>
        public Guid DeleteCompoundRecipe(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return default;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // The id is wrapped the same way as in DeleteCard, but this call passes true and keeps
            // the reply, so a Guid can be handed back.
            var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.DeleteCompoundRecipe, new Request<DataContractBase>
            {
                DataContract = new DataContractBase { UniqueId = uniqueId }
            }, true);
            if (!_userContextSensitive.IsActive) return default;
            // Example: DeleteCompoundRecipe(id) runs, then the context turns inactive before this
            // point, and the caller gets Guid.Empty even though the remote call completed.
            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Deletes CompoundRecipeIngredient instance.
        /// </summary>
        /// <param name="uniqueId">Specifies unique key of instance to delete</param>
        /// <returns>UniqueId</returns>
        public Guid DeleteCompoundRecipeIngredient(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return default;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // Each ingredient delete takes a single id, so removing several ingredients takes one
            // round trip per id.
            var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.DeleteCompoundRecipeIngredient, new Request<DataContractBase>
            {
                DataContract = new DataContractBase { UniqueId = uniqueId }
            }, true);
            if (!_userContextSensitive.IsActive) return default;
            // The returned Guid is the reply's UniqueId, which may differ from the id passed in.
            // The code makes no comparison.
            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Deletes Configuration instance.
        /// </summary>
        /// <param name="uniqueId">Specifies unique key of instance to delete</param>
        /// <returns>UniqueId</returns>
        public Guid DeleteConfiguration(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return default;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // This is the single-item counterpart of DeleteConfigurations below. Unlike that
            // method, it returns the reply's UniqueId.
            var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.DeleteConfiguration, new Request<DataContractBase>
            {
                DataContract = new DataContractBase { UniqueId = uniqueId }
            }, true);
            if (!_userContextSensitive.IsActive) return default;
            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Deletes list of Configurations
        /// </summary>
        /// <param name="request">DataContractBases</param>
        public void DeleteConfigurations(DataContractBase[] request)
        {
            // Inactive context: returns without contacting the service, and the array is left
            // untouched.
            if (!_userContextSensitive.IsActive) return;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // The whole array goes in one Request in one remote call, with no per-element loop. A
            // null or empty array is forwarded without a check here. The false flag and the
            // absence of a result match DeleteCard.
            ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.DeleteConfigurations, new Request<DataContractBase[]>
            {
                DataContract = request
            }, false);
        }

        /// <summary>
        /// Deletes ExternalProviderConfiguration instance.
        /// </summary>
        /// <param name="uniqueId">Specifies unique key of instance to delete</param>
        /// <returns>UniqueId</returns>
        public Guid DeleteExternalProviderConfiguration(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return default;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // Uses the same pattern as the other id-based deletes: only UniqueId is filled on the
            // base contract sent to the service.
            var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.DeleteExternalProviderConfiguration, new Request<DataContractBase>
            {
                DataContract = new DataContractBase { UniqueId = uniqueId }
            }, true);
            if (!_userContextSensitive.IsActive) return default;
            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Deletes LabTest instance.
        /// </summary>
        /// <param name="uniqueId">Specifies unique key of instance to delete</param>
        /// <returns>UniqueId</returns>
        public Guid DeleteLabTest(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return default;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // LabTest and LabTestDefinition are deleted through separate remote methods. Deleting
            // one here triggers nothing on the other from this client.
            var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.DeleteLabTest, new Request<DataContractBase>
            {
                DataContract = new DataContractBase { UniqueId = uniqueId }
            }, true);
            if (!_userContextSensitive.IsActive) return default;
            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Deletes LabTestDefinition instance.
        /// </summary>
        /// <param name="uniqueId">Specifies unique key of instance to delete</param>
        /// <returns>UniqueId</returns>
        public Guid DeleteLabTestDefinition(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return default;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // The reply still goes through the post-call IsActive check on the following line
            // before its UniqueId is read.
            var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.DeleteLabTestDefinition, new Request<DataContractBase>
            {
                DataContract = new DataContractBase { UniqueId = uniqueId }
            }, true);
            if (!_userContextSensitive.IsActive) return default;
            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Deletes PackConfiguration instance.
        /// </summary>
        /// <param name="uniqueId">Specifies unique key of instance to delete</param>
        /// <returns>UniqueId</returns>
        public Guid DeletePackConfiguration(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return default;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // The id is the only data sent. Any other fields of the pack configuration are not
            // needed by this client call.
            var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.DeletePackConfiguration, new Request<DataContractBase>
            {
                DataContract = new DataContractBase { UniqueId = uniqueId }
            }, true);
            if (!_userContextSensitive.IsActive) return default;
            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Deletes PackSize instance.
        /// </summary>
        /// <param name="uniqueId">Specifies unique key of instance to delete</param>
        /// <returns>UniqueId</returns>
        public Guid DeletePackSize(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return default;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // The pattern is the same as in the surrounding deletes; only the method group passed
            // to Execute changes.
            var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.DeletePackSize, new Request<DataContractBase>
            {
                DataContract = new DataContractBase { UniqueId = uniqueId }
            }, true);
            if (!_userContextSensitive.IsActive) return default;
            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Deletes ProductCategory instance.
        /// </summary>
        /// <param name="uniqueId">Specifies unique key of instance to delete</param>
        /// <returns>UniqueId</returns>
        public Guid DeleteProductCategory(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return default;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // The delegate targets the _client instance left by AutoRepair just above, for the
            // reasons given in CreateTenantModule.
            var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.DeleteProductCategory, new Request<DataContractBase>
            {
                DataContract = new DataContractBase { UniqueId = uniqueId }
            }, true);
            if (!_userContextSensitive.IsActive) return default;
            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Deletes ProductConfiguration instance.
        /// </summary>
        /// <param name="uniqueId">Specifies unique key of instance to delete</param>
        /// <returns>UniqueId</returns>
        public Guid DeleteProductConfiguration(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return default;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // Only the method group and the id differ from the other delete methods. The guard,
            // repair and unwrap steps are identical.
            var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.DeleteProductConfiguration, new Request<DataContractBase>
            {
                DataContract = new DataContractBase { UniqueId = uniqueId }
            }, true);
            if (!_userContextSensitive.IsActive) return default;
            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Deletes ProductIdentifier instance.
        /// </summary>
        /// <param name="uniqueId">Specifies unique key of instance to delete</param>
        /// <returns>UniqueId</returns>
        public Guid DeleteProductIdentifier(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return default;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // A single identifier record is removed per call. There is no batch variant in this
            // file.
            var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.DeleteProductIdentifier, new Request<DataContractBase>
            {
                DataContract = new DataContractBase { UniqueId = uniqueId }
            }, true);
            if (!_userContextSensitive.IsActive) return default;
            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Deletes ReportTemplate instance.
        /// </summary>
        /// <param name="uniqueId">Specifies unique key of instance to delete</param>
        /// <returns>UniqueId</returns>
        public Guid DeleteReportTemplate(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return default;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // The report template id is sent inside a DataContractBase, like every other
            // Guid-taking delete here.
            var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.DeleteReportTemplate, new Request<DataContractBase>
            {
                DataContract = new DataContractBase { UniqueId = uniqueId }
            }, true);
            if (!_userContextSensitive.IsActive) return default;
            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Deletes TenantThirdPartyConfiguration instance.
        /// </summary>
        /// <param name="request">DeleteTenantThirdPartyConfigurationDataContract</param>
        /// <returns>UniqueId</returns>
        public Guid DeleteTenantThirdPartyConfiguration(DeleteTenantThirdPartyConfigurationDataContract request)
        {
            // Unlike the other deletes, this one takes a full
            // DeleteTenantThirdPartyConfigurationDataContract instead of a bare Guid, so its
            // fields go to the service unchanged.
            if (!_userContextSensitive.IsActive) return default;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.DeleteTenantThirdPartyConfiguration, new Request<DeleteTenantThirdPartyConfigurationDataContract>
            {
                DataContract = request
            }, true);
            if (!_userContextSensitive.IsActive) return default;
            // The returned key is read from the reply, as in the id-based deletes, even though no
            // Guid was passed in.
            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Exports the given data contract.
        /// </summary>
        /// <param name="request">Export</param>
        /// <returns>Export</returns>
        public Guid Export(ExportDataContract request)
        {
            if (!_userContextSensitive.IsActive) return default;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // The export description travels as the Request's DataContract. Any further handling
            // of the export happens on the service side of Execute.
            var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.Export, new Request<ExportDataContract>
            {
                DataContract = request
            }, true);
            if (!_userContextSensitive.IsActive) return default;
            // The reply's DataContract is itself the Guid, read directly, with no UniqueId
            // property in between.
            return result.DataContract;
        }

        /// <summary>
        /// Returns CommunicationResponseCodes by given parameters list.
        /// </summary>
        /// <param name="request">FindCommunicationResponseCodeParametersDataContract</param>
        /// <returns>CommunicationResponseCodes</returns>
        public CommunicationResponseCodeDataContract[] FindCommunicationResponseCodes(FindCommunicationResponseCodeParametersDataContract request)
        {
            // For an array result, default is null, so an inactive context gives null, not an
            // empty array.
            if (!_userContextSensitive.IsActive) return default;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // All filter values live in the parameters contract, and the client forwards it
            // without checking them.
            var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.FindCommunicationResponseCodes, new Request<FindCommunicationResponseCodeParametersDataContract>
            {
                DataContract = request
            }, true);
            if (!_userContextSensitive.IsActive) return default;
            // The array is returned exactly as received. Whether it can be empty or null when
            // nothing matches depends on the service reply.
            return result.DataContract;
        }

        /// <summary>
        /// Get Meta Pack Product And Pack Form UniqueId
        /// </summary>
        /// <returns>List of UniqueId</returns>
        public List<Guid> GetAdminFormUniqueIds()
        {
            if (!_userContextSensitive.IsActive) return default;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // Even with no input, Execute needs a Request<T>, so a new EmptyDataContract is built
            // on each call.
            var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.GetAdminFormUniqueIds, new Request<EmptyDataContract>
            {
                DataContract = new EmptyDataContract()
            }, true);
            if (!_userContextSensitive.IsActive) return default;
            // A List<Guid> is returned directly from the reply. The caller receives null when the
            // context turned inactive during the call.
            return result.DataContract;
        }

        /// <summary>
        /// GetClinicalServiceSubTypeClaimByThirdParty
        /// </summary>
        /// <param name="request">GetClinicalServiceSubTypeClaimByThirdPartyDataContract</param>
        /// <returns>GetClinicalServiceSubTypeClaimByThirdPartyResultDataContract</returns>
        public GetClinicalServiceSubTypeClaimByThirdPartyResultDataContract GetClinicalServiceSubTypeClaimByThirdParty(GetClinicalServiceSubTypeClaimByThirdPartyDataContract request)
        {
            if (!_userContextSensitive.IsActive) return default;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // The claim lookup contract is passed through with no changes, like the other
            // request-object methods.
            var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.GetClinicalServiceSubTypeClaimByThirdParty, new Request<GetClinicalServiceSubTypeClaimByThirdPartyDataContract>
            {
                DataContract = request
            }, true);
            if (!_userContextSensitive.IsActive) return default;
            // The whole result contract is returned, not a single field of it. It is null whenever
            // either IsActive check fails.
            return result.DataContract;
        }
    }
}
