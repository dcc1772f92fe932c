/*
 * Forwards read requests for CDM reference data to the ICdmService proxy held in _client. Every
 * public method follows the same fixed sequence. It checks that the user context in
 * _userContextSensitive is active, lets ServiceRepair.AutoRepair refresh the proxy, and runs the
 * operation through ServiceRepair.Execute inside a Request<T> envelope. It then checks the context
 * again and unwraps the response's DataContract. The methods share _client (passed by reference,
 * so either repair step may replace it), _container and _userContextSensitive. A null return means
 * the context was inactive before or after the call.
 */
#region using ...

using System;
using System.Collections.Generic;
using Infrastructure.Common.Context;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.CDM;
using Infrastructure.Interface;
using Unity;
using Infrastructure.Common.Service;

#endregion

namespace Infrastructure.Proxy
{
    /// <summary>
    ///     <para>
    ///         The library simple client of <see cref="ICdmService" />.
    ///     </para>
    /// </summary>
    public partial class CdmServiceSimpleClient : ICdmServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        #region implement ICdmServiceSimpleClient ...

        /// <summary>
        ///     <para>
        ///         Read all device(s)
        ///     </para>
        /// </summary>
        public DeviceDataContract[] ReadAllDevices(DeviceReadParamDataContract request)
        {
            // Entry guard: with no active user context the method returns null at once, so neither
            // AutoRepair nor the service is called and _client is left as it is.
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            // _client is passed by reference, so AutoRepair may put a new proxy into the field. It
            // has to run before the Execute arguments are evaluated, because the method group
            // _client.ReadAllDevices binds to whatever instance the field holds at that moment.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // Arguments are evaluated left to right: ref _client, _container, the delegate bound
            // to the current proxy, then the envelope. The caller's DeviceReadParamDataContract is
            // placed in the envelope unchanged, and no null check is made here.
            var _responseDataContract = ServiceRepair<ICdmService>.Execute(
                ref _client,
                _container,
                _client.ReadAllDevices,
                new Request<DeviceReadParamDataContract> {
                    DataContract = request
                },
                true);
            // Checked again after the round trip because the context can change while the call is
            // in flight. If it is no longer active, the devices already received are dropped and
            // null is returned, so data is only handed back when the context was active at both
            // ends.
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            // The envelope's DataContract is already typed as DeviceDataContract[], so it is
            // returned directly with no conversion.
            return _responseDataContract.DataContract;
        }

        /// <summary>
        ///     <para>
        ///         Read all dispensing option(s)
        ///     </para>
        /// </summary>
        public IEnumerable<DispensingOptionDataContract> ReadAllDispensingOption()
        {
            // Same entry guard as every read here; a null result tells the caller that no request
            // was sent.
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // Parameterless operations still take a Request<T>, so a new EmptyDataContract is
            // built for each call and sent as the payload.
            var _responseDataContract = ServiceRepair<ICdmService>.Execute(
                ref _client,
                _container,
                _client.ReadAllDispensingOption,
                new Request<EmptyDataContract> {
                    DataContract = new EmptyDataContract()
                },
                true);
            // Null here means the context was dropped during the call, even though the service may
            // have answered.
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            // Returned as the IEnumerable the response carries; nothing is materialised or copied,
            // so any enumeration cost stays with the caller.
            return _responseDataContract.DataContract;
        }

        /// <summary>
        ///     <para>
        ///         Read all distinct fee code(s)
        ///     </para>
        /// </summary>
        public string[] ReadAllDistinctFeeCode()
        {
            // Returns null without a call when the user context is inactive.
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            // Repair runs before the delegate to ReadAllDistinctFeeCode is taken, so the call goes
            // to the refreshed proxy.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // Sends an empty payload; whatever makes the codes distinct is done on the service
            // side, not in this method.
            var _responseDataContract = ServiceRepair<ICdmService>.Execute(
                ref _client,
                _container,
                _client.ReadAllDistinctFeeCode,
                new Request<EmptyDataContract> {
                    DataContract = new EmptyDataContract()
                },
                true);
            // Post-call guard: a result that arrives after the context became inactive is
            // discarded.
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            // The string array from the envelope is returned as received.
            return _responseDataContract.DataContract;
        }

        /// <summary>
        ///     <para>
        ///         Read all domain(s)
        ///     </para>
        /// </summary>
        public DomainDataContract[] ReadAllDomains()
        {
            // Same guard: no active context means null and no service traffic.
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // Domains are read with an empty payload and the same final true argument that every
            // Execute call in this class passes.
            var _responseDataContract = ServiceRepair<ICdmService>.Execute(
                ref _client,
                _container,
                _client.ReadAllDomains,
                new Request<EmptyDataContract> {
                    DataContract = new EmptyDataContract()
                },
                true);
            // Discards the result if the context ended during the call.
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            return _responseDataContract.DataContract;
        }

        /// <summary>
        ///     <para>
        ///         Read all establishment type(s)
        ///     </para>
        /// </summary>
        public EstablishmentTypeDataContract[] ReadAllEstablishmentTypes()
        {
            // Null without a call when the user context is inactive.
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // Establishment types are fetched with an empty payload, following the same sequence
            // as ReadAllDomains.
            var _responseDataContract = ServiceRepair<ICdmService>.Execute(
                ref _client,
                _container,
                _client.ReadAllEstablishmentTypes,
                new Request<EmptyDataContract> {
                    DataContract = new EmptyDataContract()
                },
                true);
            // Same post-call check; callers must treat null as "no active context", not as "no
            // types".
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            return _responseDataContract.DataContract;
        }

        /// <summary>
        ///     <para>
        ///         Read all fee code(s) by fee session
        ///     </para>
        /// </summary>
        public IEnumerable<FeeCodeDataContract> ReadAllFeeCodeByFeeSession(Guid uniqueId)
        {
            // Guard before the proxy is touched.
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // The bare Guid is wrapped in a DataContractBase that has only UniqueId set. For
            // example, calling with session id X sends Request<DataContractBase> { DataContract =
            // { UniqueId = X } }. Guid.Empty is passed through unchanged.
            var _responseDataContract = ServiceRepair<ICdmService>.Execute(
                ref _client,
                _container,
                _client.ReadAllFeeCodeByFeeSession,
                new Request<DataContractBase> {
                    DataContract = new DataContractBase {
                        UniqueId = uniqueId
                    }
                },
                true);
            // Fee codes received after the context became inactive are dropped and null is
            // returned.
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            return _responseDataContract.DataContract;
        }

        /// <summary>
        ///     <para>
        ///         Read all fee session(s)
        ///     </para>
        /// </summary>
        public IEnumerable<FeeSessionDataContract> ReadAllFeeSession()
        {
            // Returns null when no user context is active.
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // Fee sessions take no filter, so an empty payload is sent.
            var _responseDataContract = ServiceRepair<ICdmService>.Execute(
                ref _client,
                _container,
                _client.ReadAllFeeSession,
                new Request<EmptyDataContract> {
                    DataContract = new EmptyDataContract()
                },
                true);
            // Post-call context check, as in the other reads.
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            return _responseDataContract.DataContract;
        }

        /// <summary>
        ///     <para>
        ///         Read all form(s)
        ///     </para>
        /// </summary>
        public FormDataContract[] ReadAllForms()
        {
            // Null without a call when the context is inactive.
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // Forms are read with an empty payload through the freshly repaired proxy.
            var _responseDataContract = ServiceRepair<ICdmService>.Execute(
                ref _client,
                _container,
                _client.ReadAllForms,
                new Request<EmptyDataContract> {
                    DataContract = new EmptyDataContract()
                },
                true);
            // Result discarded if the context ended during the round trip.
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            return _responseDataContract.DataContract;
        }

        /// <summary>
        ///     <para>
        ///         Read all health professional establishment(s)
        ///     </para>
        /// </summary>
        public HealthProfessionalEstablishmentDataContract[] ReadAllHealthProfessionalEstablishments(
            Guid request)
        {
            // Guard before any proxy work.
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // Unlike ReadAllFeeCodeByFeeSession, this Guid is sent directly as the payload of
            // Request<Guid> with no DataContractBase wrapper. As a value type it cannot be null,
            // but Guid.Empty is sent unchanged.
            var _responseDataContract = ServiceRepair<ICdmService>.Execute(
                ref _client,
                _container,
                _client.ReadAllHealthProfessionalEstablishments,
                new Request<Guid> {
                    DataContract = request
                },
                true);
            // Same post-call guard on the establishments result.
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            return _responseDataContract.DataContract;
        }

        /// <summary>
        ///     <para>
        ///         Read all health professional license(s)
        ///     </para>
        /// </summary>
        public HealthProfessionalLicenseDataContract[] ReadAllHealthProfessionalLicenses(
            Guid[] request)
        {
            // No active context: null, no call.
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // The Guid array reference goes into the envelope as given. A null or empty array is
            // not checked here and reaches the service unchanged.
            var _responseDataContract = ServiceRepair<ICdmService>.Execute(
                ref _client,
                _container,
                _client.ReadAllHealthProfessionalLicenses,
                new Request<Guid[]> {
                    DataContract = request
                },
                true);
            // Licenses received after the context became inactive are not returned.
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            return _responseDataContract.DataContract;
        }

        /// <summary>
        ///     <para>
        ///         Read all health professional restriction(s)
        ///     </para>
        /// </summary>
        public HealthProfessionalRestrictionDataContract[] ReadAllHealthProfessionalRestrictions(
            Guid request)
        {
            // Guard against an inactive user context.
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // The Guid is sent directly in Request<Guid>, the same payload shape as the
            // establishment and specialty reads.
            var _responseDataContract = ServiceRepair<ICdmService>.Execute(
                ref _client,
                _container,
                _client.ReadAllHealthProfessionalRestrictions,
                new Request<Guid> {
                    DataContract = request
                },
                true);
            // Post-call check before the restrictions are returned.
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            return _responseDataContract.DataContract;
        }

        /// <summary>
        ///     <para>
        ///         Read all health professional specialit(ies)
        ///     </para>
        /// </summary>
        public HealthProfessionalSpecialtyDataContract[] ReadAllHealthProfessionalSpecialties(
            Guid request)
        {
            // Returns null when the context is inactive.
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // A single Guid payload goes through the repaired proxy's
            // ReadAllHealthProfessionalSpecialties.
            var _responseDataContract = ServiceRepair<ICdmService>.Execute(
                ref _client,
                _container,
                _client.ReadAllHealthProfessionalSpecialties,
                new Request<Guid> {
                    DataContract = request
                },
                true);
            // Specialties are dropped if the context ended mid-call.
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            return _responseDataContract.DataContract;
        }

        /// <summary>
        ///     <para>
        ///         Read all inventor(ies)
        ///     </para>
        /// </summary>
        public InventoryDataContract[] ReadAllInventories(Guid request)
        {
            // Guard before building the request.
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // The inventory read sends its Guid unwrapped in Request<Guid>.
            var _responseDataContract = ServiceRepair<ICdmService>.Execute(
                ref _client,
                _container,
                _client.ReadAllInventories,
                new Request<Guid> {
                    DataContract = request
                },
                true);
            // Post-call context check.
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            return _responseDataContract.DataContract;
        }

        /// <summary>
        ///     <para>
        ///         Read all inventory device(s)
        ///     </para>
        /// </summary>
        public InventoryDeviceDataContract[] ReadAllInventoryDevices(Guid request)
        {
            // Null without a call when the context is inactive.
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // Same Request<Guid> shape as ReadAllInventories, sent to a different operation.
            var _responseDataContract = ServiceRepair<ICdmService>.Execute(
                ref _client,
                _container,
                _client.ReadAllInventoryDevices,
                new Request<Guid> {
                    DataContract = request
                },
                true);
            // Result dropped if the context became inactive.
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            return _responseDataContract.DataContract;
        }

        /// <summary>
        ///     <para>
        ///         Read all manufacturer(s)
        ///     </para>
        /// </summary>
        public ManufacturerDataContract[] ReadAllManufacturers()
        {
            // Guard against an inactive user context.
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // Manufacturers are read with an empty payload.
            var _responseDataContract = ServiceRepair<ICdmService>.Execute(
                ref _client,
                _container,
                _client.ReadAllManufacturers,
                new Request<EmptyDataContract> {
                    DataContract = new EmptyDataContract()
                },
                true);
            // Post-call guard before the array is returned.
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            return _responseDataContract.DataContract;
        }

        /// <summary>
        ///     <para>
        ///         Read all mapping target(s)
        ///     </para>
        /// </summary>
        public List<MappingTargetDataContract> ReadAllMappingTargets(Guid uniqueId)
        {
            // Returns null without a call when the context is inactive.
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // Like ReadAllFeeCodeByFeeSession, the id is wrapped as the UniqueId of a new
            // DataContractBase rather than sent as a bare Guid.
            var _responseDataContract = ServiceRepair<ICdmService>.Execute(
                ref _client,
                _container,
                _client.ReadAllMappingTargets,
                new Request<DataContractBase> {
                    DataContract = new DataContractBase {
                        UniqueId = uniqueId
                    }
                },
                true);
            // Targets received after the context ended are discarded.
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            // The List from the envelope is returned as the same instance.
            return _responseDataContract.DataContract;
        }

        /// <summary>
        ///     <para>
        ///         Read all mapping(s)
        ///     </para>
        /// </summary>
        public List<MappingDataContract> ReadAllMappings(ReadMappingDataContract request)
        {
            // Guard before the proxy is repaired.
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // The caller's ReadMappingDataContract is forwarded as is, and a null request is not
            // rejected here.
            var _responseDataContract = ServiceRepair<ICdmService>.Execute(
                ref _client,
                _container,
                _client.ReadAllMappings,
                new Request<ReadMappingDataContract> {
                    DataContract = request
                },
                true);
            // Post-call context check.
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            return _responseDataContract.DataContract;
        }

        /// <summary>
        ///     <para>
        ///         Read all pack(s)
        ///     </para>
        /// </summary>
        public PackDataContract[] ReadAllPack(Guid request)
        {
            // Null without a call when the context is inactive.
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // The pack read sends its Guid directly in Request<Guid>.
            var _responseDataContract = ServiceRepair<ICdmService>.Execute(
                ref _client,
                _container,
                _client.ReadAllPack,
                new Request<Guid> {
                    DataContract = request
                },
                true);
            // Packs are dropped if the context ended during the call.
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            return _responseDataContract.DataContract;
        }

        /// <summary>
        ///     <para>
        ///         Read all pack sizes by pack unique id
        ///     </para>
        /// </summary>
        public PackSizeDataContract[] ReadAllPackSizesByPackUniqueId(Guid request)
        {
            // Guard against an inactive context.
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // Single-id variant: one Guid in Request<Guid>. The Guid[] overload below covers
            // several packs in one round trip.
            var _responseDataContract = ServiceRepair<ICdmService>.Execute(
                ref _client,
                _container,
                _client.ReadAllPackSizesByPackUniqueId,
                new Request<Guid> {
                    DataContract = request
                },
                true);
            // Post-call guard on the pack sizes.
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            return _responseDataContract.DataContract;
        }

        /// <summary>
        ///     <para>
        ///         Read all pack sizes by pack unique ids
        ///     </para>
        /// </summary>
        public PackSizeDataContract[] ReadAllPackSizesByPackUniqueIds(Guid[] request)
        {
            // Returns null when the context is inactive.
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // Multi-id variant: the Guid array is forwarded unchanged, including a null or empty
            // array.
            var _responseDataContract = ServiceRepair<ICdmService>.Execute(
                ref _client,
                _container,
                _client.ReadAllPackSizesByPackUniqueIds,
                new Request<Guid[]> {
                    DataContract = request
                },
                true);
            // Result discarded if the context ended mid-call.
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            return _responseDataContract.DataContract;
        }

        /// <summary>
        ///     <para>
        ///         Read all pack third party coverage(s)
        ///     </para>
        /// </summary>
        public PackThirdPartyCoverageDataContract[] ReadAllPackThirdPartyCoverages(Guid request)
        {
            // Guard before any service work.
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // The coverage read sends its Guid directly in Request<Guid>.
            var _responseDataContract = ServiceRepair<ICdmService>.Execute(
                ref _client,
                _container,
                _client.ReadAllPackThirdPartyCoverages,
                new Request<Guid> {
                    DataContract = request
                },
                true);
            // Post-call context check.
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            return _responseDataContract.DataContract;
        }

        /// <summary>
        ///     <para>
        ///         Read all pack unit(s)
        ///     </para>
        /// </summary>
        public PackUnitDataContract[] ReadAllPackUnit()
        {
            // Null without a call when the context is inactive.
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // Pack units take no filter, so an empty payload is sent.
            var _responseDataContract = ServiceRepair<ICdmService>.Execute(
                ref _client,
                _container,
                _client.ReadAllPackUnit,
                new Request<EmptyDataContract> {
                    DataContract = new EmptyDataContract()
                },
                true);
            // Units received after the context ended are not returned.
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            return _responseDataContract.DataContract;
        }

        /// <summary>
        ///     <para>
        ///         Read all pack(s) by product unique ids
        ///     </para>
        /// </summary>
        public PackDataContract[] ReadAllPacksByProductUniqueIds(Guid[] request)
        {
            // Guard against an inactive user context.
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // The product id array is forwarded unchanged, so a single round trip covers every id
            // given.
            var _responseDataContract = ServiceRepair<ICdmService>.Execute(
                ref _client,
                _container,
                _client.ReadAllPacksByProductUniqueIds,
                new Request<Guid[]> {
                    DataContract = request
                },
                true);
            // Post-call guard before the packs are returned.
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            return _responseDataContract.DataContract;
        }

        /// <summary>
        ///     <para>
        ///         Read all pharmacist users by tenant
        ///     </para>
        /// </summary>
        public ApplicationUserDataContract[] ReadAllPharmacistUsersByTenant(
            ReadAllPharmacistByTenantDataContract request)
        {
            // Returns null without a call when the context is inactive.
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // The caller's ReadAllPharmacistByTenantDataContract goes into the envelope unchanged,
            // with no null check here.
            var _responseDataContract = ServiceRepair<ICdmService>.Execute(
                ref _client,
                _container,
                _client.ReadAllPharmacistUsersByTenant,
                new Request<ReadAllPharmacistByTenantDataContract> {
                    DataContract = request
                },
                true);
            // The user list is dropped if the context became inactive during the call, so user
            // records are only handed out while a context is active.
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            // The ApplicationUserDataContract array from the envelope is returned as received.
            return _responseDataContract.DataContract;
        }

        #endregion
    }
}
