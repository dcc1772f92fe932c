/*
 * Forwards read requests for pharmacy reference data (health professionals, licenses, lab tests,
 * lists, ingredients, inventory and application users) to an IPharmacyCdmService client held in
 * _client, and returns the payload of each reply. Every method runs the same steps in the same
 * order. It checks _userContextSensitive.IsActive, calls ServiceRepair.AutoRepair with _client and
 * _container, wraps its argument in a Request<T>, and passes that with the matching service method
 * to ServiceRepair.Execute. It then checks IsActive again before returning d.DataContract. Both
 * ServiceRepair calls take _client by ref, so the client these methods share may be replaced
 * during any call. An inactive context at either check gives a null result.
 */
namespace Infrastructure.Proxy
{
    using System.Collections.Generic;
    using Unity;
    using Infrastructure.Common.Context;
    using Infrastructure.Common.Service;
    using Infrastructure.DataContract;
    using Infrastructure.DataContract.CDM;
    using Infrastructure.DataContract.Common;
    using Infrastructure.DataContract.Message;
    using Infrastructure.Interface;
    using System;
    using System.CodeDom.Compiler;


    public partial class PharmacyCdmServiceSimpleClient : IPharmacyCdmServiceSimpleClient,IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        /// <summary>
        /// Sends the license criteria unchanged as the request payload and returns the list from
        /// the reply. When the context is inactive, callers get null rather than an empty list.
        /// </summary>
        public System.Collections.Generic.List<Infrastructure.DataContract.CDM.HealthProfessionalDataContract> ReadHealthProfessionalByLicense(Infrastructure.DataContract.CDM.ReadHealthProfessionalByLicenseDataContract request)
        {
			// Because this check runs before any service work, an inactive context causes no
			// repair attempt and no service call.
			if (!_userContextSensitive.IsActive) return null;
            // AutoRepair has to run before the next line. That line reads _client to build the
            // method delegate, so the delegate is bound to whatever instance _client holds once
            // AutoRepair returns.
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // Execute receives the service method as a delegate plus the wrapped request, and its
            // result exposes the reply payload through DataContract. The delegate argument is
            // evaluated before Execute starts, so it targets the _client instance of that moment,
            // whatever Execute later assigns through its ref parameter.
            var d = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadHealthProfessionalByLicense, new Request<Infrastructure.DataContract.CDM.ReadHealthProfessionalByLicenseDataContract>{DataContract = request}, true);

			// This check covers a context that became inactive while the call was in flight. The
			// reply already received is dropped and null is returned, so callers never get data
			// fetched for a context that is no longer active.
			if (!_userContextSensitive.IsActive) return null;
            return d.DataContract;
        }

        /// <summary>
        /// Id-only reads build a fresh DataContractBase with only UniqueId set, so every other
        /// field of the payload keeps its default value.
        /// </summary>
        public Infrastructure.DataContract.CDM.HealthProfessionalDataContract ReadHealthProfessional(System.Guid uniqueId)
        {
			if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // The object initializer creates both the Request and its DataContractBase on each
            // call, so no request object is shared between calls or threads.
            var d = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadHealthProfessional, new Request<Infrastructure.DataContract.DataContractBase>{DataContract = new DataContractBase{UniqueId = uniqueId}}, true);

			if (!_userContextSensitive.IsActive) return null;
            return d.DataContract;
        }

        /// <summary>
        /// The application user's Guid goes directly into Request&lt;Guid&gt; as the payload, with
        /// no DataContractBase wrapper, and the result is a nullable Guid.
        /// </summary>
        public System.Guid? ReadHealthProfessionalFromApplicationUser(System.Guid request)
        {
			// default(Guid?) is null, so the inactive case gives the same no-value result as the
			// methods that return reference types.
			if (!_userContextSensitive.IsActive) return default(System.Guid?);
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var d = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadHealthProfessionalFromApplicationUser, new Request<System.Guid>{DataContract = request}, true);

			// The post-call guard is written with default(Guid?) because the return type is a
			// nullable value type, where a plain null literal would also work but this keeps the
			// type explicit.
			if (!_userContextSensitive.IsActive) return default(System.Guid?);
            return d.DataContract;
        }

        /// <summary>
        /// Reads one establishment record by identifier, using the same id-wrapping shape as
        /// ReadHealthProfessional.
        /// </summary>
        public Infrastructure.DataContract.CDM.HealthProfessionalEstablishmentDataContract ReadHealthProfessionalEstablishment(System.Guid uniqueId)
        {
			if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var d = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadHealthProfessionalEstablishment, new Request<Infrastructure.DataContract.DataContractBase>{DataContract = new DataContractBase{UniqueId = uniqueId}}, true);

			if (!_userContextSensitive.IsActive) return null;
            return d.DataContract;
        }

        /// <summary>
        /// Reads a single license by identifier. ReadHealthProfessionalLicenseByType below reaches
        /// licenses through a criteria contract instead.
        /// </summary>
        public Infrastructure.DataContract.CDM.HealthProfessionalLicenseDataContract ReadHealthProfessionalLicense(System.Guid uniqueId)
        {
			if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var d = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadHealthProfessionalLicense, new Request<Infrastructure.DataContract.DataContractBase>{DataContract = new DataContractBase{UniqueId = uniqueId}}, true);

			if (!_userContextSensitive.IsActive) return null;
            return d.DataContract;
        }

        /// <summary>
        /// The criteria contract is forwarded as is inside Request&lt;T&gt;. This method adds no
        /// checks of its own, so a null request reaches Execute as a null payload.
        /// </summary>
        public Infrastructure.DataContract.CDM.HealthProfessionalLicenseDataContract ReadHealthProfessionalLicenseByType(Infrastructure.DataContract.CDM.HealthProfessionalReadILicenseByTypeInfoDataContract request)
        {
			if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var d = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadHealthProfessionalLicenseByType, new Request<Infrastructure.DataContract.CDM.HealthProfessionalReadILicenseByTypeInfoDataContract>{DataContract = request}, true);

			if (!_userContextSensitive.IsActive) return null;
            return d.DataContract;
        }

        /// <summary>
        /// Returns an array rather than a List, because d.DataContract is handed back directly. The
        /// collection type callers receive therefore follows the reply type of this service
        /// operation.
        /// </summary>
        public Infrastructure.DataContract.CDM.HealthProfessionalDataContract[] ReadHealthProfessionalsAndThirdParty(Infrastructure.DataContract.CDM.HealthProfessionalThirdPartyReadCriteriaDataContract request)
        {
			if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var d = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadHealthProfessionalsAndThirdParty, new Request<Infrastructure.DataContract.CDM.HealthProfessionalThirdPartyReadCriteriaDataContract>{DataContract = request}, true);

			if (!_userContextSensitive.IsActive) return null;
            return d.DataContract;
        }

        /// <summary>
        /// Image data is fetched by identifier like the other single-record reads. The returned
        /// contract is passed on without any processing in this method.
        /// </summary>
        public Infrastructure.DataContract.Common.ImageDataContract ReadImage(System.Guid uniqueId)
        {
			if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var d = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadImage, new Request<Infrastructure.DataContract.DataContractBase>{DataContract = new DataContractBase{UniqueId = uniqueId}}, true);

			if (!_userContextSensitive.IsActive) return null;
            return d.DataContract;
        }

        /// <summary>
        /// This method keeps no cache, so repeated reads of the same ingredient id each go through
        /// repair, Execute and both context checks again.
        /// </summary>
        public Infrastructure.DataContract.CDM.IngredientDataContract ReadIngredient(System.Guid uniqueId)
        {
			if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var d = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadIngredient, new Request<Infrastructure.DataContract.DataContractBase>{DataContract = new DataContractBase{UniqueId = uniqueId}}, true);

			if (!_userContextSensitive.IsActive) return null;
            return d.DataContract;
        }

        /// <summary>
        /// The whole array of product contracts is sent as one payload, so one Execute call covers
        /// every product given. An empty array is forwarded as is rather than short-circuited.
        /// </summary>
        public Infrastructure.DataContract.CDM.ProductInformationInventoryDevice[] ReadInventoryDeviceProductsInformations(Infrastructure.DataContract.CDM.ReadPrescriptionDataContextProductDataContract[] request)
        {
			if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var d = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadInventoryDeviceProductsInformations, new Request<Infrastructure.DataContract.CDM.ReadPrescriptionDataContextProductDataContract[]>{DataContract = request}, true);

			if (!_userContextSensitive.IsActive) return null;
            return d.DataContract;
        }

        /// <summary>
        /// Inventory history comes back as an array of result rows. With an inactive context the
        /// caller gets null, not an empty array, so code that iterates the result has to handle
        /// null.
        /// </summary>
        public Infrastructure.DataContract.CDM.ReadInventoryHistoryResultDataContract[] ReadInventoryHistoryByCriteria(Infrastructure.DataContract.CDM.ReadInventoryHistoryCriteriaDataContract request)
        {
			if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var d = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadInventoryHistoryByCriteria, new Request<Infrastructure.DataContract.CDM.ReadInventoryHistoryCriteriaDataContract>{DataContract = request}, true);

			if (!_userContextSensitive.IsActive) return null;
            return d.DataContract;
        }

        /// <summary>
        /// Reads a lab test by identifier. ReadLabTestDefinition below uses the same request shape
        /// but a different service operation.
        /// </summary>
        public Infrastructure.DataContract.CDM.LabTestDataContract ReadLabTest(System.Guid uniqueId)
        {
			if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var d = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadLabTest, new Request<Infrastructure.DataContract.DataContractBase>{DataContract = new DataContractBase{UniqueId = uniqueId}}, true);

			if (!_userContextSensitive.IsActive) return null;
            return d.DataContract;
        }

        public Infrastructure.DataContract.CDM.LabTestDefinitionDataContract ReadLabTestDefinition(System.Guid uniqueId)
        {
			if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var d = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadLabTestDefinition, new Request<Infrastructure.DataContract.DataContractBase>{DataContract = new DataContractBase{UniqueId = uniqueId}}, true);

			if (!_userContextSensitive.IsActive) return null;
            return d.DataContract;
        }

        /// <summary>
        /// Takes an argument contract rather than a bare id, while ReadListItem below reads one
        /// item by identifier. Both go through the same guard, repair and execute sequence.
        /// </summary>
        public Infrastructure.DataContract.CDM.ListDataContract ReadList(Infrastructure.DataContract.CDM.ReadListArgumentDataContract request)
        {
			if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var d = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadList, new Request<Infrastructure.DataContract.CDM.ReadListArgumentDataContract>{DataContract = request}, true);

			if (!_userContextSensitive.IsActive) return null;
            return d.DataContract;
        }

        /// <summary>
        /// A GuidListDataContract carries several identifiers in one request. Each read from here
        /// down that takes this contract fetches many records in a single Execute call.
        /// </summary>
        public Infrastructure.DataContract.CDM.ExternalProviderConfigurationDataContract[] ReadListExternalProviderConfigurationByServiceUniqueIds(Infrastructure.DataContract.Common.GuidListDataContract request)
        {
			if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var d = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListExternalProviderConfigurationByServiceUniqueIds, new Request<Infrastructure.DataContract.Common.GuidListDataContract>{DataContract = request}, true);

			if (!_userContextSensitive.IsActive) return null;
            return d.DataContract;
        }

        public Infrastructure.DataContract.CDM.ListItemDataContract ReadListItem(System.Guid uniqueId)
        {
			if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var d = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListItem, new Request<Infrastructure.DataContract.DataContractBase>{DataContract = new DataContractBase{UniqueId = uniqueId}}, true);

			if (!_userContextSensitive.IsActive) return null;
            return d.DataContract;
        }

        /// <summary>
        /// The identifier list is passed through untouched, so duplicates or an empty list are left
        /// for the service to handle.
        /// </summary>
        public Infrastructure.DataContract.CDM.AdjudicatorConfigurationDataContract[] ReadListOfAdjudicatorConfigurations(Infrastructure.DataContract.Common.GuidListDataContract request)
        {
			if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var d = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfAdjudicatorConfigurations, new Request<Infrastructure.DataContract.Common.GuidListDataContract>{DataContract = request}, true);

			if (!_userContextSensitive.IsActive) return null;
            return d.DataContract;
        }

        /// <summary>
        /// Batched read of administration routes keyed by the identifiers in the list contract,
        /// with the same null-on-inactive result as the other batched reads.
        /// </summary>
        public Infrastructure.DataContract.CDM.AdministrationRouteDataContract[] ReadListOfAdministrationRoutes(Infrastructure.DataContract.Common.GuidListDataContract request)
        {
			if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var d = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfAdministrationRoutes, new Request<Infrastructure.DataContract.Common.GuidListDataContract>{DataContract = request}, true);

			if (!_userContextSensitive.IsActive) return null;
            return d.DataContract;
        }

        /// <summary>
        /// Allergen type details are read through their own service operation, separate from
        /// ReadListOfAllergenTypes below, though both take the same list contract.
        /// </summary>
        public Infrastructure.DataContract.CDM.AllergenTypeDetailDataContract[] ReadListOfAllergenTypeDetails(Infrastructure.DataContract.Common.GuidListDataContract request)
        {
			if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var d = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfAllergenTypeDetails, new Request<Infrastructure.DataContract.Common.GuidListDataContract>{DataContract = request}, true);

			if (!_userContextSensitive.IsActive) return null;
            return d.DataContract;
        }

        public Infrastructure.DataContract.CDM.AllergenTypeDataContract[] ReadListOfAllergenTypes(Infrastructure.DataContract.Common.GuidListDataContract request)
        {
			if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var d = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfAllergenTypes, new Request<Infrastructure.DataContract.Common.GuidListDataContract>{DataContract = request}, true);

			if (!_userContextSensitive.IsActive) return null;
            return d.DataContract;
        }

        /// <summary>
        /// Same batched shape as the other ReadListOf reads, returning the accepted disclaimer
        /// records for the identifiers given.
        /// </summary>
        public Infrastructure.DataContract.CDM.ApplicationUserAcceptedDisclaimerDataContract[] ReadListOfApplicationUserAcceptedDisclaimers(Infrastructure.DataContract.Common.GuidListDataContract request)
        {
			if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var d = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfApplicationUserAcceptedDisclaimers, new Request<Infrastructure.DataContract.Common.GuidListDataContract>{DataContract = request}, true);

			if (!_userContextSensitive.IsActive) return null;
            return d.DataContract;
        }

        /// <summary>
        /// Batched application user read. Like every method here, it returns null when the user
        /// context is inactive and does not throw for that case.
        /// </summary>
        public Infrastructure.DataContract.CDM.ApplicationUserDataContract[] ReadListOfApplicationUsers(Infrastructure.DataContract.Common.GuidListDataContract request)
        {
			if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var d = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfApplicationUsers, new Request<Infrastructure.DataContract.Common.GuidListDataContract>{DataContract = request}, true);

			if (!_userContextSensitive.IsActive) return null;
            return d.DataContract;
        }
    }
}
