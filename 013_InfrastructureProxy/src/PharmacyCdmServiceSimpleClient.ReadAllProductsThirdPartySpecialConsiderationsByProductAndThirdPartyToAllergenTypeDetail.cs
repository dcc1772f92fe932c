#pragma warning disable 1591

namespace Infrastructure.Proxy
{
    using System;
    using System.Collections.Generic;
    using Common.Context;
    using Common.Service;
    using DataContract;
    using DataContract.CDM;
    using DataContract.Common;
    using DataContract.Message;
    using Interface;

    public partial class PharmacyCdmServiceSimpleClient : IPharmacyCdmServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        /// <summary>
        /// The read all products third party special considerations by product and third party.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// Dictionary&lt;Guid, CDM___ProductThirdPartySpecialConsiderationDataContract[]&gt; 
        /// </returns>
        public Dictionary<Guid, ProductThirdPartySpecialConsiderationDataContract[]> ReadAllProductsThirdPartySpecialConsiderationsByProductAndThirdParty(ReadProductsThirdPartyCoverageDataContract request)
        {
            // The context is checked before any remote work, so an inactive context triggers no
            // repair attempt and no service call, and the caller simply receives null.
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            // AutoRepair receives _client by reference, so it can replace the instance the field
            // holds. It must run before the next line because the operation delegate passed to
            // Execute is bound to whatever object _client holds when that argument list is
            // evaluated.
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            // The caller's request object is placed unchanged in the envelope's DataContract slot.
            // The dictionary that comes back is keyed by Guid, with each key mapping to an array
            // of special-consideration contracts.
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadAllProductsThirdPartySpecialConsiderationsByProductAndThirdParty, new Request<ReadProductsThirdPartyCoverageDataContract> { DataContract = request }, true);

            // The flag is read a second time because it can change while the remote call is
            // running. In that case the call has already been made, but its result is dropped and
            // null is returned instead.
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            // A null return therefore has two possible causes: an inactive context or a null
            // payload in the response. Callers cannot tell them apart from the value alone.
            return response.DataContract;
        }

        /// <summary>
        /// The read all professional types.
        /// </summary>
        /// <returns>
        /// CDM___ProfessionalTypeDataContract[] 
        /// </returns>
        public ProfessionalTypeDataContract[] ReadAllProfessionalTypes()
        {
            // This guard mirrors the one in every other method here; keep it first so that an
            // inactive context never reaches AutoRepair.
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            // A parameterless operation still needs a request body, so a fresh EmptyDataContract
            // is created on every call and wrapped in the envelope. AutoRepair is given false and
            // Execute is given true, the same literals every method here uses.
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadAllProfessionalTypes, new Request<EmptyDataContract> { DataContract = new EmptyDataContract() }, true);

            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            // Only the array payload is handed back; the response envelope itself is not exposed
            // to the caller.
            return response.DataContract;
        }

        /// <summary>
        /// The read all province.
        /// </summary>
        /// <returns>
        /// CDM___ProvinceDataContract[] 
        /// </returns>
        public ProvinceDataContract[] ReadAllProvince()
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            // This uses the same empty-request pattern as ReadAllProfessionalTypes. Only the
            // operation delegate and the element type of the returned array differ.
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadAllProvince, new Request<EmptyDataContract> { DataContract = new EmptyDataContract() }, true);

            // If the context became inactive during the call, the fetched array is discarded
            // rather than returned.
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            return response.DataContract;
        }

        /// <summary>
        /// The read all role.
        /// </summary>
        /// <returns>
        /// IEnumerable&lt;CDM___RoleDataContract&gt; 
        /// </returns>
        public IEnumerable<RoleDataContract> ReadAllRole()
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            // The request body is empty, so the service receives no filter from this method.
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadAllRole, new Request<EmptyDataContract> { DataContract = new EmptyDataContract() }, true);

            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            // The payload is returned as the sequence the response carries. This method neither
            // copies nor materializes it, so the caller gets exactly what Execute produced.
            return response.DataContract;
        }

        /// <summary>
        /// The read all role access by current application user.
        /// </summary>
        /// <returns>
        /// CDM___RoleAccessDataContract[] 
        /// </returns>
        public RoleAccessDataContract[] ReadAllRoleAccessByCurrentApplicationUser()
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            // No user id is passed and the request body is empty. Which user the result concerns
            // is therefore not decided by any argument of this method.
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadAllRoleAccessByCurrentApplicationUser, new Request<EmptyDataContract> { DataContract = new EmptyDataContract() }, true);

            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            // The result may be null for either reason described above, so callers should test it
            // before iterating.
            return response.DataContract;
        }

        /// <summary>
        /// The read all role access by role.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// IEnumerable&lt;CDM___RoleAccessDataContract&gt; 
        /// </returns>
        public IEnumerable<RoleAccessDataContract> ReadAllRoleAccessByRole(Guid request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            // The role Guid goes into the envelope directly as its payload. This differs from
            // ReadAllergenType and ReadAllergenTypeDetail, which wrap their Guid in a
            // DataContractBase.
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadAllRoleAccessByRole, new Request<Guid> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            // The sequence is typed as IEnumerable, but it is returned without any conversion or
            // copying.
            return response.DataContract;
        }

        /// <summary>
        /// The read all special program.
        /// </summary>
        /// <returns>
        /// CDM___SpecialProgramDataContract[] 
        /// </returns>
        public SpecialProgramDataContract[] ReadAllSpecialProgram()
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            // This is an empty-request read; the element type of the array is the only thing that
            // sets it apart from its neighbours.
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadAllSpecialProgram, new Request<EmptyDataContract> { DataContract = new EmptyDataContract() }, true);

            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            return response.DataContract;
        }

        /// <summary>
        /// The read all special program types.
        /// </summary>
        /// <returns>
        /// CDM___SpecialProgramTypeDataContract[] 
        /// </returns>
        public SpecialProgramTypeDataContract[] ReadAllSpecialProgramTypes()
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            // AutoRepair on the line above always runs before this call, even when the previous
            // call left _client in a working state.
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadAllSpecialProgramTypes, new Request<EmptyDataContract> { DataContract = new EmptyDataContract() }, true);

            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            return response.DataContract;
        }

        /// <summary>
        /// The read all suppliers.
        /// </summary>
        /// <returns>
        /// CDM___SupplierDataContract[] 
        /// </returns>
        public SupplierDataContract[] ReadAllSuppliers()
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            // Suppliers are read with an empty request body, the same way as the other
            // parameterless reads here.
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadAllSuppliers, new Request<EmptyDataContract> { DataContract = new EmptyDataContract() }, true);

            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            // If the context became inactive during the call, the fetched array is discarded and
            // null is returned.
            return response.DataContract;
        }

        /// <summary>
        /// The read all task progression data.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// CDM___TaskProgressionDataDataContract[] 
        /// </returns>
        public TaskProgressionDataDataContract[] ReadAllTaskProgressionData(Guid request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            // The Guid is sent as the bare payload of a Request of Guid, with no wrapper object
            // around it.
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadAllTaskProgressionData, new Request<Guid> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            // When the context is still active, the array comes straight from the response's
            // DataContract.
            return response.DataContract;
        }

        /// <summary>
        /// The read all tenant module.
        /// </summary>
        /// <returns>
        /// CDM___TenantModuleDataContract[] 
        /// </returns>
        public TenantModuleDataContract[] ReadAllTenantModule()
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            // A new EmptyDataContract is built for each call; no request object is reused between
            // calls.
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadAllTenantModule, new Request<EmptyDataContract> { DataContract = new EmptyDataContract() }, true);

            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            return response.DataContract;
        }

        /// <summary>
        /// The read all tenant third party configuration by third parties.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// CDM___TenantThirdPartyConfigurationDataContract[] 
        /// </returns>
        public TenantThirdPartyConfigurationDataContract[] ReadAllTenantThirdPartyConfigurationByThirdParties(TenantThirdPartyConfigurationReadAllByThirdPartiesDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            // The caller's filter contract is wrapped as is. This method does not check it, so a
            // null argument travels in the envelope as null.
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadAllTenantThirdPartyConfigurationByThirdParties, new Request<TenantThirdPartyConfigurationReadAllByThirdPartiesDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            // The element type matches ReadAllTenantThirdPartyConfigurations, so callers can treat
            // the results of the filtered and unfiltered reads the same way.
            return response.DataContract;
        }

        /// <summary>
        /// The read all tenant third party configurations.
        /// </summary>
        /// <returns>
        /// CDM___TenantThirdPartyConfigurationDataContract[] 
        /// </returns>
        public TenantThirdPartyConfigurationDataContract[] ReadAllTenantThirdPartyConfigurations()
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            // This is the unfiltered counterpart of
            // ReadAllTenantThirdPartyConfigurationByThirdParties. It sends an empty body instead
            // of a filter contract.
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadAllTenantThirdPartyConfigurations, new Request<EmptyDataContract> { DataContract = new EmptyDataContract() }, true);

            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            return response.DataContract;
        }

        /// <summary>
        /// The read all tenant third party configurations for tenants.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// IEnumerable&lt;CDM___TenantThirdPartyConfigurationDataContract&gt; 
        /// </returns>
        public IEnumerable<TenantThirdPartyConfigurationDataContract> ReadAllTenantThirdPartyConfigurationsForTenants(ReadTenantThirdPartyConfigurationsDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            // The request contract is forwarded unchanged; the response payload is returned as
            // IEnumerable rather than as an array.
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadAllTenantThirdPartyConfigurationsForTenants, new Request<ReadTenantThirdPartyConfigurationsDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            // No enumeration happens here, so any work tied to enumerating the sequence takes
            // place in the caller.
            return response.DataContract;
        }

        /// <summary>
        /// The read all tenants.
        /// </summary>
        /// <returns>
        /// CDM___TenantDataContract[] 
        /// </returns>
        public TenantDataContract[] ReadAllTenants()
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            // Tenants are fetched with an empty request body, following the shared pattern.
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadAllTenants, new Request<EmptyDataContract> { DataContract = new EmptyDataContract() }, true);

            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            return response.DataContract;
        }

        /// <summary>
        /// The read all third parties.
        /// </summary>
        /// <returns>
        /// CDM___ThirdPartyDataContract[] 
        /// </returns>
        public ThirdPartyDataContract[] ReadAllThirdParties()
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            // Third parties are also read with an empty request body, using the same check,
            // repair, execute and re-check sequence.
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadAllThirdParties, new Request<EmptyDataContract> { DataContract = new EmptyDataContract() }, true);

            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            return response.DataContract;
        }

        /// <summary>
        /// The read all third party special considerations.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// IEnumerable&lt;CDM___ThirdPartySpecialConsiderationDataContract&gt; 
        /// </returns>
        public IEnumerable<ThirdPartySpecialConsiderationDataContract> ReadAllThirdPartySpecialConsiderations(Guid request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            // The Guid is passed directly as the payload, as in ReadAllRoleAccessByRole and
            // ReadAllTaskProgressionData.
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadAllThirdPartySpecialConsiderations, new Request<Guid> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            // The sequence is only returned after the second context check passes.
            return response.DataContract;
        }

        /// <summary>
        /// The read all third party supplier.
        /// </summary>
        /// <returns>
        /// CDM___ThirdPartySupplierDataContract[] 
        /// </returns>
        public ThirdPartySupplierDataContract[] ReadAllThirdPartySupplier()
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            // This is an empty-request read whose result is an array of supplier links.
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadAllThirdPartySupplier, new Request<EmptyDataContract> { DataContract = new EmptyDataContract() }, true);

            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            return response.DataContract;
        }

        /// <summary>
        /// The read all user accesses.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// CDM___ApplicationUserAccessesDataContract[] 
        /// </returns>
        public ApplicationUserAccessesDataContract[] ReadAllUserAccesses(ReadAllUserAccessesDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            // The access filter supplied by the caller is placed in the envelope without any
            // change or validation.
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadAllUserAccesses, new Request<ReadAllUserAccessesDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            // When the context is still active, the array from the response is passed back
            // unchanged.
            return response.DataContract;
        }

        /// <summary>
        /// The read all work stations.
        /// </summary>
        /// <returns>
        /// CDM___WorkStationDataContract[] 
        /// </returns>
        public WorkStationDataContract[] ReadAllWorkStations()
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            // Work stations are read with an empty request, following the same sequence as every
            // other parameterless method here.
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadAllWorkStations, new Request<EmptyDataContract> { DataContract = new EmptyDataContract() }, true);

            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            return response.DataContract;
        }

        /// <summary>
        /// Retrieve single AllergenType
        /// </summary>
        /// <param name="uniqueId">
        /// Resource unique id
        /// </param>
        /// <returns>
        /// AllergenTypeDataContract
        /// </returns>
        public AllergenTypeDataContract ReadAllergenType(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            // The id is set as UniqueId on a new DataContractBase, whose other members keep their
            // default values. The envelope carries that object rather than the bare Guid.
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadAllergenType, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            // A single contract is returned, or null when the context is inactive or the response
            // holds no payload.
            return response.DataContract;
        }

        /// <summary>
        /// Retrieve single AllergenTypeDetail
        /// </summary>
        /// <param name="uniqueId">
        /// Resource unique id
        /// </param>
        /// <returns>
        /// AllergenTypeDetailDataContract
        /// </returns>
        public AllergenTypeDetailDataContract ReadAllergenTypeDetail(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            // This wraps the id exactly as ReadAllergenType does; only the remote operation and
            // the returned contract type differ.
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadAllergenTypeDetail, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            // The check just above runs after the call, so an allergen type detail fetched while
            // the context was being deactivated is discarded rather than returned.
            return response.DataContract;
        }
    }
}
