/*
 * Forwards list reads to the IPharmacyCdmService channel held in _client, one method per service
 * operation, each taking a GuidListDataContract and returning the DataContract of the service's
 * reply. Every method runs the same sequence: return null when _userContextSensitive is inactive,
 * let ServiceRepair<IPharmacyCdmService>.AutoRepair work on _client and _container, run the
 * operation through ServiceRepair.Execute with the list wrapped in a
 * Request<GuidListDataContract>, then check the user context again before returning. _client and
 * _container are shared by all methods of this partial class. Both ServiceRepair calls receive
 * _client by reference, so either one may leave a different channel in the field for later calls.
 * A null return can mean the user context was inactive before or after the call, so callers cannot
 * read null as "nothing found".
 */
using Infrastructure.Common;
using Infrastructure.Common.Context;
using Infrastructure.Common.Service;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Security;
using Infrastructure.Interface;
using Unity;
using Pharmacy.DataContract;
using System.Collections.Generic;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.ServiceModel;

namespace Infrastructure.Proxy
{
    public partial class PharmacyCdmServiceSimpleClient : IPharmacyCdmServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        #region Methods

        #region IReadListOfEstablishmentTypes Members

        /// <summary>
        /// When the user context is inactive, this returns null without building a request wrapper,
        /// running AutoRepair or contacting the service; every other method in this class follows
        /// the same pattern.
        /// </summary>
        public EstablishmentTypeDataContract[] ReadListOfEstablishmentTypes(GuidListDataContract request)
        {
            // This guard comes before any work on the channel, so an inactive context never
            // reaches AutoRepair or the remote operation.
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            // _client is passed by ref so AutoRepair can store a replacement channel in the field.
            // It runs before Execute so that the method group read on the next line uses whatever
            // channel AutoRepair left there.
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
            // Arguments are evaluated left to right: ref _client, _container, then
            // _client.ReadListOfEstablishmentTypes. That last argument binds the delegate to the
            // channel object the field holds at that moment. Execute then invokes it with a new
            // Request whose DataContract is the caller's list, passed through unchanged, including
            // when it is null.
            var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfEstablishmentTypes, new Request<GuidListDataContract> { DataContract = request });
            // The context is checked again after the round trip. If it went inactive while the
            // service call was running, the reply is discarded and null is returned, so data
            // fetched for a context that has ended never reaches the caller.
            if (!_userContextSensitive.IsActive) { return null; }
            // Only the payload is handed back; the rest of the object returned by Execute is
            // dropped here.
            return result.DataContract;
        }

        #endregion

        #region IReadListOfEstablishments Members

        /// <summary>
        /// This uses the same guard, repair, execute and recheck sequence as
        /// ReadListOfEstablishmentTypes, but targets the ReadListOfEstablishments operation and
        /// yields an EstablishmentDataContract array.
        /// </summary>
        public EstablishmentDataContract[] ReadListOfEstablishments(GuidListDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            // The repair step runs on every call, not only after a failure, so each method starts
            // from whatever channel state the previous call through _client left behind.
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
            var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfEstablishments, new Request<GuidListDataContract> { DataContract = request });
            // A successful reply is thrown away on this path; the caller sees the same null as
            // when the context was inactive from the start.
            if (!_userContextSensitive.IsActive) { return null; }
            return result.DataContract;
        }

        #endregion

        #region IReadListOfForms Members

        /// <summary>
        /// Reads FormDataContract items through the ReadListOfForms operation; the request list is
        /// not inspected or filtered on this side.
        /// </summary>
        public FormDataContract[] ReadListOfForms(GuidListDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
            // The method group and the Request type argument must match an IPharmacyCdmService
            // operation that accepts Request<GuidListDataContract>. Otherwise this call does not
            // compile, which keeps each wrapper tied to its service operation.
            var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfForms, new Request<GuidListDataContract> { DataContract = request });
            if (!_userContextSensitive.IsActive) { return null; }
            return result.DataContract;
        }

        #endregion

        #region IReadListOfHealthProfessionalEstablishments Members

        /// <summary>
        /// Reads HealthProfessionalEstablishmentDataContract items via the operation of the same
        /// name, using the shared channel and user context.
        /// </summary>
        public HealthProfessionalEstablishmentDataContract[] ReadListOfHealthProfessionalEstablishments(GuidListDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
            var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfHealthProfessionalEstablishments, new Request<GuidListDataContract> { DataContract = request });
            if (!_userContextSensitive.IsActive) { return null; }
            return result.DataContract;
        }

        #endregion

        #region IReadListOfHealthProfessionalLicenses Members

        /// <summary>
        /// Reads HealthProfessionalLicenseDataContract items. Like every method here, it holds no
        /// state of its own between calls; everything persistent lives in _client.
        /// </summary>
        public HealthProfessionalLicenseDataContract[] ReadListOfHealthProfessionalLicenses(GuidListDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
            var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfHealthProfessionalLicenses, new Request<GuidListDataContract> { DataContract = request });
            if (!_userContextSensitive.IsActive) { return null; }
            return result.DataContract;
        }

        #endregion

        #region IReadListOfHealthProfessionalNames Members

        /// <summary>
        /// This returns the same element type as ReadListOfHealthProfessionals but calls a separate
        /// service operation. The two are not interchangeable just because their signatures match;
        /// what each fills in is decided by the service.
        /// </summary>
        public HealthProfessionalDataContract[] ReadListOfHealthProfessionalNames(GuidListDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
            var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfHealthProfessionalNames, new Request<GuidListDataContract> { DataContract = request });
            if (!_userContextSensitive.IsActive) { return null; }
            return result.DataContract;
        }

        #endregion

        #region IReadListOfHealthProfessionalRestrictions Members

        /// <summary>
        /// Reads HealthProfessionalRestrictionDataContract items through the matching operation on
        /// the repaired channel.
        /// </summary>
        public HealthProfessionalRestrictionDataContract[] ReadListOfHealthProfessionalRestrictions(GuidListDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
            var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfHealthProfessionalRestrictions, new Request<GuidListDataContract> { DataContract = request });
            if (!_userContextSensitive.IsActive) { return null; }
            return result.DataContract;
        }

        #endregion

        #region IReadListOfHealthProfessionals Members

        /// <summary>
        /// This is the counterpart of ReadListOfHealthProfessionalNames. It has the same
        /// HealthProfessionalDataContract[] return type but binds to the
        /// ReadListOfHealthProfessionals operation.
        /// </summary>
        public HealthProfessionalDataContract[] ReadListOfHealthProfessionals(GuidListDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
            var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfHealthProfessionals, new Request<GuidListDataContract> { DataContract = request });
            if (!_userContextSensitive.IsActive) { return null; }
            return result.DataContract;
        }

        #endregion

        #region IReadListOfImages Members

        /// <summary>
        /// Reads ImageDataContract items. The reply array is returned as received, without copying
        /// or post-processing.
        /// </summary>
        public ImageDataContract[] ReadListOfImages(GuidListDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
            var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfImages, new Request<GuidListDataContract> { DataContract = request });
            if (!_userContextSensitive.IsActive) { return null; }
            return result.DataContract;
        }

        #endregion

        #region IReadListOfIngredients Members

        /// <summary>
        /// Reads IngredientDataContract items via ReadListOfIngredients.
        /// </summary>
        public IngredientDataContract[] ReadListOfIngredients(GuidListDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
            var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfIngredients, new Request<GuidListDataContract> { DataContract = request });
            if (!_userContextSensitive.IsActive) { return null; }
            return result.DataContract;
        }

        #endregion

        #region IReadListOfInventoryDevices Members

        /// <summary>
        /// Reads InventoryDeviceDataContract items via ReadListOfInventoryDevices.
        /// </summary>
        public InventoryDeviceDataContract[] ReadListOfInventoryDevices(GuidListDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
            var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfInventoryDevices, new Request<GuidListDataContract> { DataContract = request });
            if (!_userContextSensitive.IsActive) { return null; }
            return result.DataContract;
        }

        #endregion

        #region IReadListOfLabTests Members

        /// <summary>
        /// Unlike its neighbours, this is declared as IEnumerable&lt;LabTestDataContract&gt;, and
        /// result.DataContract is handed back through that interface. Callers that need Count or
        /// indexing must materialize it themselves, and they still have to handle the null returned
        /// for an inactive context.
        /// </summary>
        public IEnumerable<LabTestDataContract> ReadListOfLabTests(GuidListDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
            var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfLabTests, new Request<GuidListDataContract> { DataContract = request });
            if (!_userContextSensitive.IsActive) { return null; }
            return result.DataContract;
        }

        #endregion

        #region IReadListOfListItems Members

        /// <summary>
        /// Reads ListItemDataContract items via ReadListOfListItems.
        /// </summary>
        public ListItemDataContract[] ReadListOfListItems(GuidListDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
            var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfListItems, new Request<GuidListDataContract> { DataContract = request });
            if (!_userContextSensitive.IsActive) { return null; }
            return result.DataContract;
        }

        #endregion

        #region IReadListOfManufacturers Members

        /// <summary>
        /// Reads ManufacturerDataContract items via ReadListOfManufacturers.
        /// </summary>
        public ManufacturerDataContract[] ReadListOfManufacturers(GuidListDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
            var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfManufacturers, new Request<GuidListDataContract> { DataContract = request });
            if (!_userContextSensitive.IsActive) { return null; }
            return result.DataContract;
        }

        #endregion

        #region IReadListOfMappingTargets Members

        /// <summary>
        /// Reads MappingTargetDataContract items. This operation is separate from
        /// ReadListOfMappings, and each has its own data contract type.
        /// </summary>
        public MappingTargetDataContract[] ReadListOfMappingTargets(GuidListDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
            var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfMappingTargets, new Request<GuidListDataContract> { DataContract = request });
            if (!_userContextSensitive.IsActive) { return null; }
            return result.DataContract;
        }

        #endregion

        #region IReadListOfMappings Members

        /// <summary>
        /// Reads MappingDataContract items via ReadListOfMappings.
        /// </summary>
        public MappingDataContract[] ReadListOfMappings(GuidListDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
            var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfMappings, new Request<GuidListDataContract> { DataContract = request });
            if (!_userContextSensitive.IsActive) { return null; }
            return result.DataContract;
        }

        #endregion

        #region IReadListOfMedicalConditions Members

        /// <summary>
        /// Reads MedicalConditionDataContract items via ReadListOfMedicalConditions.
        /// </summary>
        public MedicalConditionDataContract[] ReadListOfMedicalConditions(GuidListDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
            var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfMedicalConditions, new Request<GuidListDataContract> { DataContract = request });
            if (!_userContextSensitive.IsActive) { return null; }
            return result.DataContract;
        }

        #endregion

        #region IReadListOfPackSizes Members

        /// <summary>
        /// Reads PackSizeDataContract items via ReadListOfPackSizes.
        /// </summary>
        public PackSizeDataContract[] ReadListOfPackSizes(GuidListDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
            var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfPackSizes, new Request<GuidListDataContract> { DataContract = request });
            if (!_userContextSensitive.IsActive) { return null; }
            return result.DataContract;
        }

        #endregion

        #region IReadListOfPackThirdPartyCoverages Members

        /// <summary>
        /// Reads PackThirdPartyCoverageDataContract items via ReadListOfPackThirdPartyCoverages.
        /// </summary>
        public PackThirdPartyCoverageDataContract[] ReadListOfPackThirdPartyCoverages(GuidListDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
            var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfPackThirdPartyCoverages, new Request<GuidListDataContract> { DataContract = request });
            if (!_userContextSensitive.IsActive) { return null; }
            return result.DataContract;
        }

        #endregion

        #region IReadListOfPackUnits Members

        /// <summary>
        /// Reads PackUnitDataContract items via ReadListOfPackUnits.
        /// </summary>
        public PackUnitDataContract[] ReadListOfPackUnits(GuidListDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
            var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfPackUnits, new Request<GuidListDataContract> { DataContract = request });
            if (!_userContextSensitive.IsActive) { return null; }
            return result.DataContract;
        }

        #endregion

        #region IReadListOfPacks Members

        /// <summary>
        /// Reads PackDataContract items via ReadListOfPacks.
        /// </summary>
        public PackDataContract[] ReadListOfPacks(GuidListDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
            var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfPacks, new Request<GuidListDataContract> { DataContract = request });
            if (!_userContextSensitive.IsActive) { return null; }
            return result.DataContract;
        }

        #endregion

        #region IReadListOfPacksIncludingDeleted Members

        /// <summary>
        /// This shares PackDataContract[] with ReadListOfPacks but calls a distinct operation,
        /// ReadListOfPacksIncludingDeleted. Which records come back is decided by the service, not
        /// by anything on this side.
        /// </summary>
        public PackDataContract[] ReadListOfPacksIncludingDeleted(GuidListDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
            var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfPacksIncludingDeleted, new Request<GuidListDataContract> { DataContract = request });
            if (!_userContextSensitive.IsActive) { return null; }
            return result.DataContract;
        }

        #endregion

        #region IReadListOfParameters Members

        /// <summary>
        /// Reads ParameterDataContract items. To add another operation, copy this sequence whole:
        /// both IsActive checks, the AutoRepair call and the ref passing of _client in both
        /// ServiceRepair calls.
        /// </summary>
        public ParameterDataContract[] ReadListOfParameters(GuidListDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
            var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfParameters, new Request<GuidListDataContract> { DataContract = request });
            // As in every method above, this second check must stay after Execute and before the
            // return for the inactive-context rule to hold on the way out.
            if (!_userContextSensitive.IsActive) { return null; }
            return result.DataContract;
        }

        #endregion

        #endregion
    }
}
