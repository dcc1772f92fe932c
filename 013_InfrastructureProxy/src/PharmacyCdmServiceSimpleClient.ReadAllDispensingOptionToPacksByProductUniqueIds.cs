/*
 * Forwards read-only lookups to the pharmacy CDM service and returns null instead of a result when
 * the user context is inactive. Every method runs the same sequence: check
 * _userContextSensitive.IsActive, let ServiceRepair auto-repair the shared _client, run the
 * operation through ServiceRepair.Execute with its argument wrapped in a Request, then check
 * IsActive again before returning the response's DataContract. All methods share the _client and
 * _container fields. Both repair calls take _client by reference, so a call may leave a different
 * client instance in the field for the next method. Parameterless operations still send a Request
 * that carries a new EmptyDataContract.
 */
using Infrastructure.Common.Context;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Infrastructure.Interface;
using Infrastructure.Common.Service;
using Unity;
using System;
using System.Collections.Generic;

namespace Infrastructure.Proxy
{
    public partial class PharmacyCdmServiceSimpleClient : IPharmacyCdmServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        /// <summary>
        /// Template for every method below: the only differences are the service operation, the
        /// Request payload type and the result type.
        /// </summary>
        public IEnumerable<DispensingOptionDataContract> ReadAllDispensingOption()
        {
            // An inactive context exits before any repair or service call. Callers get null, not
            // an empty collection, so they must test for null separately from "no rows".
            if (!_userContextSensitive.IsActive)
                return null;
            // Must run before the Execute line, because the method group
            // _client.ReadAllDispensingOption is turned into a delegate bound to whatever instance
            // _client holds at that moment. If AutoRepair replaced the instance after the delegate
            // was built, the delegate would still target the old one.
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // C# evaluates arguments left to right, so the delegate captures the client left in
            // place by AutoRepair. The false given to AutoRepair and the trailing true here are
            // passed through unchanged; what they switch is decided inside ServiceRepair.
            var response = ServiceRepair<IPharmacyCdmService>.Execute(
                ref _client,
                _container,
                _client.ReadAllDispensingOption,
                new Request<EmptyDataContract>
                {
                    DataContract = new EmptyDataContract()
                },
                true
            );
            // Checked again because the context may have been deactivated while the call ran. In
            // that case the fetched result is dropped and null is returned, the same as the early
            // exit.
            if (!_userContextSensitive.IsActive)
                return null;
            // Only the payload leaves this method; the response envelope is discarded.
            return response.DataContract;
        }
        /// <summary>
        /// Fee codes come back as a plain string array. A null from this method comes either from
        /// one of the two context checks or from the DataContract in the service response.
        /// </summary>
        public string[] ReadAllDistinctFeeCode()
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(
                ref _client,
                _container,
                _client.ReadAllDistinctFeeCode,
                new Request<EmptyDataContract>
                {
                    DataContract = new EmptyDataContract()
                },
                true
            );
            if (!_userContextSensitive.IsActive)
                return null;
            return response.DataContract;
        }
        /// <summary>
        /// Parameterless lookup. The EmptyDataContract only fills the Request envelope, which keeps
        /// the same Request&lt;T&gt; shape as operations that take an argument.
        /// </summary>
        public DomainDataContract[] ReadAllDomains()
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(
                ref _client,
                _container,
                _client.ReadAllDomains,
                new Request<EmptyDataContract>
                {
                    DataContract = new EmptyDataContract()
                },
                true
            );
            if (!_userContextSensitive.IsActive)
                return null;
            return response.DataContract;
        }
        /// <summary>
        /// Same empty-payload form as ReadAllDomains; only the operation and element type differ.
        /// </summary>
        public EstablishmentTypeDataContract[] ReadAllEstablishmentTypes()
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(
                ref _client,
                _container,
                _client.ReadAllEstablishmentTypes,
                new Request<EmptyDataContract>
                {
                    DataContract = new EmptyDataContract()
                },
                true
            );
            if (!_userContextSensitive.IsActive)
                return null;
            return response.DataContract;
        }
        /// <summary>
        /// Like the other parameterless reads, this sends a fresh EmptyDataContract on every call.
        /// Nothing is cached here, so repeated calls reach the service each time.
        /// </summary>
        public ExternalProviderConfigurationDataContract[] ReadAllExternalProviderConfiguration()
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(
                ref _client,
                _container,
                _client.ReadAllExternalProviderConfiguration,
                new Request<EmptyDataContract>
                {
                    DataContract = new EmptyDataContract()
                },
                true
            );
            if (!_userContextSensitive.IsActive)
                return null;
            return response.DataContract;
        }
        /// <summary>
        /// The result array is passed to the caller exactly as it appears in the response, with no
        /// copying or filtering here.
        /// </summary>
        public FormDataContract[] ReadAllForms()
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(
                ref _client,
                _container,
                _client.ReadAllForms,
                new Request<EmptyDataContract>
                {
                    DataContract = new EmptyDataContract()
                },
                true
            );
            if (!_userContextSensitive.IsActive)
                return null;
            return response.DataContract;
        }
        /// <summary>
        /// The caller's ReadPricesByPacks object goes into the Request as-is. No null or content
        /// check happens here before it is sent.
        /// </summary>
        public IEnumerable<PriceDataContract> ReadAllFromPacks(ReadPricesByPacks request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(
                ref _client,
                _container,
                _client.ReadAllFromPacks,
                new Request<ReadPricesByPacks>
                {
                    DataContract = request
                },
                true
            );
            if (!_userContextSensitive.IsActive)
                return null;
            return response.DataContract;
        }
        /// <summary>
        /// Ids arrive wrapped in a GuidListDataContract rather than a bare array; compare
        /// ReadAllHealthProfessionalLicenses, which takes Guid[].
        /// </summary>
        public HealthProfessionalDataContract[] ReadAllHealthProfessionalByUniqueIds(GuidListDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(
                ref _client,
                _container,
                _client.ReadAllHealthProfessionalByUniqueIds,
                new Request<GuidListDataContract>
                {
                    DataContract = request
                },
                true
            );
            if (!_userContextSensitive.IsActive)
                return null;
            return response.DataContract;
        }
        /// <summary>
        /// A single Guid is the whole payload. Guid.Empty is sent like any other value, because
        /// nothing here compares it.
        /// </summary>
        public HealthProfessionalEstablishmentDataContract[] ReadAllHealthProfessionalEstablishments(Guid request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(
                ref _client,
                _container,
                _client.ReadAllHealthProfessionalEstablishments,
                new Request<Guid>
                {
                    DataContract = request
                },
                true
            );
            if (!_userContextSensitive.IsActive)
                return null;
            return response.DataContract;
        }
        /// <summary>
        /// The Guid array goes straight into the Request, so a null or empty array is forwarded
        /// without a local check.
        /// </summary>
        public HealthProfessionalLicenseDataContract[] ReadAllHealthProfessionalLicenses(Guid[] request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(
                ref _client,
                _container,
                _client.ReadAllHealthProfessionalLicenses,
                new Request<Guid[]>
                {
                    DataContract = request
                },
                true
            );
            if (!_userContextSensitive.IsActive)
                return null;
            return response.DataContract;
        }
        /// <summary>
        /// Same single-Guid shape as ReadAllHealthProfessionalEstablishments; only the service
        /// operation and result type differ.
        /// </summary>
        public HealthProfessionalRestrictionDataContract[] ReadAllHealthProfessionalRestrictions(Guid request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(
                ref _client,
                _container,
                _client.ReadAllHealthProfessionalRestrictions,
                new Request<Guid>
                {
                    DataContract = request
                },
                true
            );
            if (!_userContextSensitive.IsActive)
                return null;
            return response.DataContract;
        }
        /// <summary>
        /// Single Guid payload again, here returning specialty records for the given id.
        /// </summary>
        public HealthProfessionalSpecialtyDataContract[] ReadAllHealthProfessionalSpecialties(Guid request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(
                ref _client,
                _container,
                _client.ReadAllHealthProfessionalSpecialties,
                new Request<Guid>
                {
                    DataContract = request
                },
                true
            );
            if (!_userContextSensitive.IsActive)
                return null;
            return response.DataContract;
        }
        /// <summary>
        /// The result is typed as IEnumerable, so callers receive whatever collection the response
        /// carries and should enumerate it only after the null check.
        /// </summary>
        public IEnumerable<ProductIngredientDataContract> ReadAllIngredientsByProduct(GuidListDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(
                ref _client,
                _container,
                _client.ReadAllIngredientsByProduct,
                new Request<GuidListDataContract>
                {
                    DataContract = request
                },
                true
            );
            if (!_userContextSensitive.IsActive)
                return null;
            return response.DataContract;
        }
        /// <summary>
        /// A single Guid selects the inventories. The context checks before and after the call
        /// apply here as in every other method.
        /// </summary>
        public InventoryDataContract[] ReadAllInventories(Guid request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(
                ref _client,
                _container,
                _client.ReadAllInventories,
                new Request<Guid>
                {
                    DataContract = request
                },
                true
            );
            if (!_userContextSensitive.IsActive)
                return null;
            return response.DataContract;
        }
        /// <summary>
        /// The Boolean is the entire payload; how the service interprets true or false is set by
        /// the ReadAllLabTests operation, not here.
        /// </summary>
        public IEnumerable<LabTestDataContract> ReadAllLabTests(Boolean request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(
                ref _client,
                _container,
                _client.ReadAllLabTests,
                new Request<Boolean>
                {
                    DataContract = request
                },
                true
            );
            if (!_userContextSensitive.IsActive)
                return null;
            return response.DataContract;
        }
        /// <summary>
        /// Parameterless read sending an EmptyDataContract, like ReadAllDomains.
        /// </summary>
        public ManufacturerDataContract[] ReadAllManufacturers()
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(
                ref _client,
                _container,
                _client.ReadAllManufacturers,
                new Request<EmptyDataContract>
                {
                    DataContract = new EmptyDataContract()
                },
                true
            );
            if (!_userContextSensitive.IsActive)
                return null;
            return response.DataContract;
        }
        /// <summary>
        /// A single Guid is sent, and an array of packs comes back.
        /// </summary>
        public PackDataContract[] ReadAllPack(Guid request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(
                ref _client,
                _container,
                _client.ReadAllPack,
                new Request<Guid>
                {
                    DataContract = request
                },
                true
            );
            if (!_userContextSensitive.IsActive)
                return null;
            return response.DataContract;
        }
        /// <summary>
        /// Not the same operation as ReadAllPacksByProductUniqueIds below. This one takes a
        /// GuidListDataContract and yields IEnumerable, while that one takes Guid[] and yields an
        /// array. Keep the two apart when changing callers.
        /// </summary>
        public IEnumerable<PackDataContract> ReadAllPackByProductUniqueIds(GuidListDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(
                ref _client,
                _container,
                _client.ReadAllPackByProductUniqueIds,
                new Request<GuidListDataContract>
                {
                    DataContract = request
                },
                true
            );
            if (!_userContextSensitive.IsActive)
                return null;
            return response.DataContract;
        }
        /// <summary>
        /// Takes one pack id; see ReadAllPackSizesByPackUniqueIds for the multi-id form that
        /// returns the same element type.
        /// </summary>
        public PackSizeDataContract[] ReadAllPackSizesByPackUniqueId(Guid request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(
                ref _client,
                _container,
                _client.ReadAllPackSizesByPackUniqueId,
                new Request<Guid>
                {
                    DataContract = request
                },
                true
            );
            if (!_userContextSensitive.IsActive)
                return null;
            return response.DataContract;
        }
        /// <summary>
        /// Multi-id counterpart of the previous method, with the Guid array forwarded unchecked.
        /// </summary>
        public PackSizeDataContract[] ReadAllPackSizesByPackUniqueIds(Guid[] request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(
                ref _client,
                _container,
                _client.ReadAllPackSizesByPackUniqueIds,
                new Request<Guid[]>
                {
                    DataContract = request
                },
                true
            );
            if (!_userContextSensitive.IsActive)
                return null;
            return response.DataContract;
        }
        /// <summary>
        /// Single-Guid payload returning the coverage records for that id.
        /// </summary>
        public PackThirdPartyCoverageDataContract[] ReadAllPackThirdPartyCoverages(Guid request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(
                ref _client,
                _container,
                _client.ReadAllPackThirdPartyCoverages,
                new Request<Guid>
                {
                    DataContract = request
                },
                true
            );
            if (!_userContextSensitive.IsActive)
                return null;
            return response.DataContract;
        }
        /// <summary>
        /// Parameterless lookup of pack units using the empty-payload Request.
        /// </summary>
        public PackUnitDataContract[] ReadAllPackUnit()
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(
                ref _client,
                _container,
                _client.ReadAllPackUnit,
                new Request<EmptyDataContract>
                {
                    DataContract = new EmptyDataContract()
                },
                true
            );
            if (!_userContextSensitive.IsActive)
                return null;
            return response.DataContract;
        }
        /// <summary>
        /// Array-based variant: the Guid[] goes into the Request unchanged and the result is an
        /// array rather than IEnumerable.
        /// </summary>
        public PackDataContract[] ReadAllPacksByProductUniqueIds(Guid[] request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(
                ref _client,
                _container,
                _client.ReadAllPacksByProductUniqueIds,
                new Request<Guid[]>
                {
                    DataContract = request
                },
                true
            );
            if (!_userContextSensitive.IsActive)
                return null;
            // Reached only when the context stayed active throughout the call, so a non-null
            // return always belongs to an active context.
            return response.DataContract;
        }
    }
}
