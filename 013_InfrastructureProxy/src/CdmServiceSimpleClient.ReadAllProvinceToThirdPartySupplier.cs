/*
 * Wraps read operations of an ICdmService client so that each one runs only while the user context
 * is active and goes through ServiceRepair. Every method follows the same sequence. It returns
 * null when _userContextSensitive.IsActive is false, then passes _client and _container to
 * AutoRepair. It wraps the argument, or a fresh EmptyDataContract, in a Request<T> and runs it
 * through ServiceRepair.Execute. It checks IsActive again before unwrapping DataContract from the
 * response. Because _client goes by ref to both repair calls, every method shares the same client
 * field and may replace it, so a client assigned during one call is the one the next call starts
 * from.
 */
namespace Infrastructure.Proxy
{
    using System;
    using System.Collections.Generic;
    using Infrastructure.Common.Context;
    using Infrastructure.DataContract.CDM;
    using Infrastructure.DataContract.Common;
    using Infrastructure.DataContract.Message;
    using Infrastructure.Interface;
    using Unity;

    public partial class CdmServiceSimpleClient : ICdmServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        /// <summary>
        /// Returns the province array from the response, or null when the user context is inactive
        /// either before the call or by the time it returns, so callers cannot tell an inactive
        /// context from an empty answer by the null alone.
        /// </summary>
        public ProvinceDataContract[] ReadAllProvince()
        {
            // Gate before any remote work: with an inactive context neither the client repair nor
            // the service call happens.
            if (!_userContextSensitive.IsActive)
                return null;
            
            // Runs before the method group on the next line is evaluated, so
            // _client.ReadAllProvince binds to whichever client instance AutoRepair leaves in the
            // field.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            // An operation with no input still needs a Request wrapper, so a new empty data
            // contract is sent as the payload.
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadAllProvince, new Request<EmptyDataContract>{DataContract = new EmptyDataContract()}, true);

            // Checked again because the context can change while the remote call is in progress; a
            // result that arrives after the context went inactive is dropped and null is returned
            // instead.
            if (!_userContextSensitive.IsActive)
                return null;

            return result.DataContract;
        }

        /// <summary>
        /// The caller's criteria object is passed through as the payload with no check here, so a
        /// null request is wrapped and sent as it is.
        /// </summary>
        public IEnumerable<ApprovedMappingDataContract> ReadAllRelevantMappingIdentifiers(ReadAllMappingIdentifiersDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadAllRelevantMappingIdentifiers, new Request<ReadAllMappingIdentifiersDataContract>{DataContract = request}, true);

            if (!_userContextSensitive.IsActive)
                return null;

            return result.DataContract;
        }

        /// <summary>
        /// Same two-stage IsActive guard as the other reads. The roles come back typed as
        /// IEnumerable rather than an array, so callers should not rely on indexing or a Length
        /// property.
        /// </summary>
        public IEnumerable<RoleDataContract> ReadAllRole()
        {
            if (!_userContextSensitive.IsActive)
                return null;
            
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadAllRole, new Request<EmptyDataContract>{DataContract = new EmptyDataContract()}, true);

            if (!_userContextSensitive.IsActive)
                return null;

            return result.DataContract;
        }

        /// <summary>
        /// Sends an empty payload, whereas ReadAllRoleAccessByRole below sends a role Guid for the
        /// same kind of result.
        /// </summary>
        public IEnumerable<RoleAccessDataContract> ReadAllRoleAccess()
        {
            if (!_userContextSensitive.IsActive)
                return null;
            
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadAllRoleAccess, new Request<EmptyDataContract>{DataContract = new EmptyDataContract()}, true);

            if (!_userContextSensitive.IsActive)
                return null;

            return result.DataContract;
        }

        /// <summary>
        /// The role identifier is wrapped directly as Request&lt;Guid&gt;, with no check on its
        /// value before it is sent.
        /// </summary>
        public IEnumerable<RoleAccessDataContract> ReadAllRoleAccessByRole(Guid request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadAllRoleAccessByRole, new Request<Guid>{DataContract = request}, true);

            if (!_userContextSensitive.IsActive)
                return null;

            return result.DataContract;
        }

        /// <summary>
        /// Returns whatever array DataContract holds after the second IsActive check, with no
        /// filtering or reshaping on this side.
        /// </summary>
        public SigDataContract[] ReadAllSig()
        {
            if (!_userContextSensitive.IsActive)
                return null;
            
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadAllSig, new Request<EmptyDataContract>{DataContract = new EmptyDataContract()}, true);

            if (!_userContextSensitive.IsActive)
                return null;

            return result.DataContract;
        }

        /// <summary>
        /// Parameterless read: on this side the only inputs that change its outcome are the
        /// IsActive flag at entry and at return.
        /// </summary>
        public SpecialConsiderationDataContract[] ReadAllSpecialConsiderations()
        {
            if (!_userContextSensitive.IsActive)
                return null;
            
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadAllSpecialConsiderations, new Request<EmptyDataContract>{DataContract = new EmptyDataContract()}, true);

            if (!_userContextSensitive.IsActive)
                return null;

            return result.DataContract;
        }

        /// <summary>
        /// Each read repeats the AutoRepair-then-Execute pair instead of sharing a helper. A change
        /// to the call pattern, such as the flags passed to the repair calls, must therefore be
        /// made in each method here.
        /// </summary>
        public SpecialProgramDataContract[] ReadAllSpecialProgram()
        {
            if (!_userContextSensitive.IsActive)
                return null;
            
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadAllSpecialProgram, new Request<EmptyDataContract>{DataContract = new EmptyDataContract()}, true);

            if (!_userContextSensitive.IsActive)
                return null;

            return result.DataContract;
        }

        /// <summary>
        /// Follows the same empty-payload pattern as ReadAllSpecialProgram above; the two share
        /// nothing beyond the client field, so each makes its own round trip.
        /// </summary>
        public SpecialProgramTypeDataContract[] ReadAllSpecialProgramTypes()
        {
            if (!_userContextSensitive.IsActive)
                return null;
            
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadAllSpecialProgramTypes, new Request<EmptyDataContract>{DataContract = new EmptyDataContract()}, true);

            if (!_userContextSensitive.IsActive)
                return null;

            return result.DataContract;
        }

        /// <summary>
        /// Suppliers are read with an empty contract. The result array is handed back as delivered
        /// in the response.
        /// </summary>
        public SupplierDataContract[] ReadAllSuppliers()
        {
            if (!_userContextSensitive.IsActive)
                return null;
            
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadAllSuppliers, new Request<EmptyDataContract>{DataContract = new EmptyDataContract()}, true);

            if (!_userContextSensitive.IsActive)
                return null;

            return result.DataContract;
        }

        /// <summary>
        /// The Guid argument is sent unchanged. ReadAllTaskProgressionDetail below uses the same
        /// Request&lt;Guid&gt; shape for its own operation.
        /// </summary>
        public TaskProgressionDataDataContract[] ReadAllTaskProgressionData(Guid request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadAllTaskProgressionData, new Request<Guid>{DataContract = request}, true);

            if (!_userContextSensitive.IsActive)
                return null;

            return result.DataContract;
        }

        /// <summary>
        /// Mirrors ReadAllTaskProgressionData but binds a different client operation and returns
        /// the detail contract array.
        /// </summary>
        public TaskProgressionDetailDataContract[] ReadAllTaskProgressionDetail(Guid request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadAllTaskProgressionDetail, new Request<Guid>{DataContract = request}, true);

            if (!_userContextSensitive.IsActive)
                return null;

            return result.DataContract;
        }

        /// <summary>
        /// Empty-payload read; if the context goes inactive mid-call, the tenant modules fetched
        /// are discarded and null is returned.
        /// </summary>
        public TenantModuleDataContract[] ReadAllTenantModule()
        {
            if (!_userContextSensitive.IsActive)
                return null;
            
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadAllTenantModule, new Request<EmptyDataContract>{DataContract = new EmptyDataContract()}, true);

            if (!_userContextSensitive.IsActive)
                return null;

            return result.DataContract;
        }

        /// <summary>
        /// Takes a filter contract whose type belongs to this operation and forwards it unchanged
        /// inside Request&lt;T&gt;.
        /// </summary>
        public TenantThirdPartyConfigurationDataContract[] ReadAllTenantThirdPartyConfigurationByThirdParties(TenantThirdPartyConfigurationReadAllByThirdPartiesDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadAllTenantThirdPartyConfigurationByThirdParties, new Request<TenantThirdPartyConfigurationReadAllByThirdPartiesDataContract>{DataContract = request}, true);

            if (!_userContextSensitive.IsActive)
                return null;

            return result.DataContract;
        }

        /// <summary>
        /// The unfiltered counterpart of the method above: it sends an empty contract and returns
        /// the array the service gives back.
        /// </summary>
        public TenantThirdPartyConfigurationDataContract[] ReadAllTenantThirdPartyConfigurations()
        {
            if (!_userContextSensitive.IsActive)
                return null;
            
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadAllTenantThirdPartyConfigurations, new Request<EmptyDataContract>{DataContract = new EmptyDataContract()}, true);

            if (!_userContextSensitive.IsActive)
                return null;

            return result.DataContract;
        }

        /// <summary>
        /// Returns IEnumerable, unlike the two array-returning tenant third party configuration
        /// reads above, so callers that need indexing must materialise it first.
        /// </summary>
        public IEnumerable<TenantThirdPartyConfigurationDataContract> ReadAllTenantThirdPartyConfigurationsForTenants(ReadTenantThirdPartyConfigurationsDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadAllTenantThirdPartyConfigurationsForTenants, new Request<ReadTenantThirdPartyConfigurationsDataContract>{DataContract = request}, true);

            if (!_userContextSensitive.IsActive)
                return null;

            return result.DataContract;
        }

        /// <summary>
        /// Empty-payload read of tenant types, guarded on both sides of the call like every method
        /// here.
        /// </summary>
        public TenantTypeDataContract[] ReadAllTenantTypes()
        {
            if (!_userContextSensitive.IsActive)
                return null;
            
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadAllTenantTypes, new Request<EmptyDataContract>{DataContract = new EmptyDataContract()}, true);

            if (!_userContextSensitive.IsActive)
                return null;

            return result.DataContract;
        }

        /// <summary>
        /// Reads tenants with no filter, in contrast to the two node-based tenant reads that
        /// follow.
        /// </summary>
        public TenantDataContract[] ReadAllTenants()
        {
            if (!_userContextSensitive.IsActive)
                return null;
            
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadAllTenants, new Request<EmptyDataContract>{DataContract = new EmptyDataContract()}, true);

            if (!_userContextSensitive.IsActive)
                return null;

            return result.DataContract;
        }

        /// <summary>
        /// The string is wrapped as Request&lt;string&gt; without any check, so the service
        /// receives exactly what the caller passes.
        /// </summary>
        public TenantDataContract[] ReadAllTenantsForApplicationNode(string request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadAllTenantsForApplicationNode, new Request<string>{DataContract = request}, true);

            if (!_userContextSensitive.IsActive)
                return null;

            return result.DataContract;
        }

        /// <summary>
        /// The whole array goes in one request, so tenants for several nodes come back in a single
        /// round trip instead of one ReadAllTenantsForApplicationNode call per node.
        /// </summary>
        public TenantDataContract[] ReadAllTenantsForApplicationNodes(string[] request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadAllTenantsForApplicationNodes, new Request<string[]>{DataContract = request}, true);

            if (!_userContextSensitive.IsActive)
                return null;

            return result.DataContract;
        }

        /// <summary>
        /// Empty-payload read of third parties; the returned array is taken straight from the
        /// response's DataContract.
        /// </summary>
        public ThirdPartyDataContract[] ReadAllThirdParties()
        {
            if (!_userContextSensitive.IsActive)
                return null;
            
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadAllThirdParties, new Request<EmptyDataContract>{DataContract = new EmptyDataContract()}, true);

            if (!_userContextSensitive.IsActive)
                return null;

            return result.DataContract;
        }

        /// <summary>
        /// The Guid argument is forwarded as is inside Request&lt;Guid&gt; to the special
        /// consideration read for third parties.
        /// </summary>
        public ThirdPartySpecialConsiderationDataContract[] ReadAllThirdPartySpecialConsiderations(Guid request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadAllThirdPartySpecialConsiderations, new Request<Guid>{DataContract = request}, true);

            if (!_userContextSensitive.IsActive)
                return null;

            return result.DataContract;
        }

        /// <summary>
        /// Last read in this part of the class. It uses the same guard, repair, execute and
        /// re-check order; dropping the second IsActive check would return data fetched for a
        /// context that has since become inactive.
        /// </summary>
        public ThirdPartySupplierDataContract[] ReadAllThirdPartySupplier()
        {
            if (!_userContextSensitive.IsActive)
                return null;
            
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadAllThirdPartySupplier, new Request<EmptyDataContract>{DataContract = new EmptyDataContract()}, true);

            if (!_userContextSensitive.IsActive)
                return null;

            return result.DataContract;
        }
    }
}
