/*
 * Adds read calls to CdmServiceSimpleClient, each forwarding to the matching operation of an
 * ICdmService client and returning the payload of its response. Every method follows the same
 * sequence. It returns null when the shared _userContextSensitive context is not active, lets
 * ServiceRepair.AutoRepair work on the _client field by reference, runs the operation through
 * ServiceRepair.Execute with the argument wrapped in a Request, checks the context again, and
 * returns Response.DataContract. Lookups keyed by one Guid wrap it in a new DataContractBase that
 * carries only UniqueId, while array, list and criteria arguments go through unchanged. Because
 * _client is passed by ref to both helpers, any of these calls may leave a different client
 * instance in the field for the next one.
 */
using Infrastructure.Common.Context;
using Infrastructure.Common.Service;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Infrastructure.Interface;
using System;
using ReadInventoryHistoryResultDataContract = Infrastructure.DataContract.CDM.ReadInventoryHistoryResultDataContract;
using DataContractBase = Infrastructure.DataContract.DataContractBase;
using System.Collections.Generic;

namespace Infrastructure.Proxy
{
    public partial class CdmServiceSimpleClient
    {

        /// <summary>
        /// Sends the Guid array unchanged inside a Request&lt;Guid[]&gt; and returns the service's
        /// array. Null comes back either when the context is inactive before or after the call or
        /// when the response carries no payload, and callers cannot tell these cases apart.
        /// </summary>
        public ProductsGroupOnHandQuantityDataContract[] ReadGroupsOnHandQuantity(Guid[] request)
        {
            // Checking first means an inactive context causes no client repair and no remote call
            // at all. Every method below starts the same way, so null is always a possible result.
            if (!_userContextSensitive.IsActive)
                return null;
            // This must come before the next line. There, _client.ReadGroupsOnHandQuantity is
            // turned into a delegate bound to whatever instance _client holds at that moment, so a
            // client swapped in here is the one actually called.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // Execute receives the operation as a delegate plus the wrapped request, so
            // ServiceRepair decides how the call is invoked. _client goes by ref again: if Execute
            // assigns the field, later calls use the new instance, while this delegate stays bound
            // to the one captured when the arguments were evaluated.
            Response<ProductsGroupOnHandQuantityDataContract[]> result = ServiceRepair<ICdmService>.Execute<Request<Guid[]>, Response<ProductsGroupOnHandQuantityDataContract[]>>(ref _client, _container, _client.ReadGroupsOnHandQuantity, new Request<Guid[]> { DataContract = request }, true);
            // The second check covers a context that became inactive while the remote call was
            // running. In that case the response that arrived is dropped and null is returned in
            // its place.
            if (!_userContextSensitive.IsActive)
                return null;
            // Only the payload leaves this method; anything else the Response wrapper holds is
            // discarded here.
            return result.DataContract;
        }
         
        /// <summary>
        /// For single-id lookups like this one, the service gets a DataContractBase whose UniqueId
        /// is the argument and whose other members keep their defaults.
        /// </summary>
        public HealthProfessionalDataContract ReadHealthProfessional(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // Follows the guard, repair, execute and guard sequence of ReadGroupsOnHandQuantity.
            // Only the bound operation differs, and the request type is Request<DataContractBase>.
            Response<HealthProfessionalDataContract> result = ServiceRepair<ICdmService>.Execute<Request<Infrastructure.DataContract.DataContractBase>, Response<HealthProfessionalDataContract>>(ref _client, _container, _client.ReadHealthProfessional, new Request<Infrastructure.DataContract.DataContractBase> { DataContract = new Infrastructure.DataContract.DataContractBase { UniqueId = uniqueId } }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }
         
        /// <summary>
        /// The criteria object is forwarded as the Request payload with no checks on this side. The
        /// response is a List, so several professionals can come back for one request.
        /// </summary>
        public List<HealthProfessionalDataContract> ReadHealthProfessionalByLicense(ReadHealthProfessionalByLicenseDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // The response type parameter is a List<HealthProfessionalDataContract>, so
            // result.DataContract is returned as that list with no conversion.
            Response<List<HealthProfessionalDataContract>> result = ServiceRepair<ICdmService>.Execute<Request<ReadHealthProfessionalByLicenseDataContract>, Response<List<HealthProfessionalDataContract>>>(ref _client, _container, _client.ReadHealthProfessionalByLicense, new Request<ReadHealthProfessionalByLicenseDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }
         
        /// <summary>
        /// Reads a configuration by the UniqueId it is given. The request is built exactly like the
        /// one in ReadHealthProfessionalConfigurationByHealthProfessionalUniqueId.
        /// </summary>
        public HealthProfessionalConfigurationDataContract ReadHealthProfessionalConfiguration(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            Response<HealthProfessionalConfigurationDataContract> result = ServiceRepair<ICdmService>.Execute<Request<Infrastructure.DataContract.DataContractBase>, Response<HealthProfessionalConfigurationDataContract>>(ref _client, _container, _client.ReadHealthProfessionalConfiguration, new Request<Infrastructure.DataContract.DataContractBase> { DataContract = new Infrastructure.DataContract.DataContractBase { UniqueId = uniqueId } }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }
         
        /// <summary>
        /// The request body matches ReadHealthProfessionalConfiguration's byte for byte; only the
        /// bound operation differs. Which entity the Guid must identify therefore depends entirely
        /// on the operation called, so swapping the two methods changes the lookup key without any
        /// error here.
        /// </summary>
        public HealthProfessionalConfigurationDataContract ReadHealthProfessionalConfigurationByHealthProfessionalUniqueId(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            Response<HealthProfessionalConfigurationDataContract> result = ServiceRepair<ICdmService>.Execute<Request<Infrastructure.DataContract.DataContractBase>, Response<HealthProfessionalConfigurationDataContract>>(ref _client, _container, _client.ReadHealthProfessionalConfigurationByHealthProfessionalUniqueId, new Request<Infrastructure.DataContract.DataContractBase> { DataContract = new Infrastructure.DataContract.DataContractBase { UniqueId = uniqueId } }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }
         
        /// <summary>
        /// Same single-id pattern; the returned contract is null when the context is inactive at
        /// either check.
        /// </summary>
        public HealthProfessionalEstablishmentDataContract ReadHealthProfessionalEstablishment(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            Response<HealthProfessionalEstablishmentDataContract> result = ServiceRepair<ICdmService>.Execute<Request<Infrastructure.DataContract.DataContractBase>, Response<HealthProfessionalEstablishmentDataContract>>(ref _client, _container, _client.ReadHealthProfessionalEstablishment, new Request<Infrastructure.DataContract.DataContractBase> { DataContract = new Infrastructure.DataContract.DataContractBase { UniqueId = uniqueId } }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }
         
        /// <summary>
        /// Looks up one license by UniqueId. Compare ReadHealthProfessionalLicenseByType, which
        /// sends a criteria object instead of a bare id.
        /// </summary>
        public HealthProfessionalLicenseDataContract ReadHealthProfessionalLicense(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            Response<HealthProfessionalLicenseDataContract> result = ServiceRepair<ICdmService>.Execute<Request<Infrastructure.DataContract.DataContractBase>, Response<HealthProfessionalLicenseDataContract>>(ref _client, _container, _client.ReadHealthProfessionalLicense, new Request<Infrastructure.DataContract.DataContractBase> { DataContract = new Infrastructure.DataContract.DataContractBase { UniqueId = uniqueId } }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }
         
        /// <summary>
        /// Takes a criteria contract but returns a single HealthProfessionalLicenseDataContract
        /// rather than a collection. Whatever selection the service applies to the criteria is not
        /// visible on this side.
        /// </summary>
        public HealthProfessionalLicenseDataContract ReadHealthProfessionalLicenseByType(ReadHealthProfessionalLicenseByTypeDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            Response<HealthProfessionalLicenseDataContract> result = ServiceRepair<ICdmService>.Execute<Request<ReadHealthProfessionalLicenseByTypeDataContract>, Response<HealthProfessionalLicenseDataContract>>(ref _client, _container, _client.ReadHealthProfessionalLicenseByType, new Request<ReadHealthProfessionalLicenseByTypeDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }
         
        /// <summary>
        /// Reads a personalized record by the given UniqueId, using the same wrapper shape as the
        /// other single-id calls.
        /// </summary>
        public HealthProfessionalPersonalizedDataContract ReadHealthProfessionalPersonalized(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            Response<HealthProfessionalPersonalizedDataContract> result = ServiceRepair<ICdmService>.Execute<Request<Infrastructure.DataContract.DataContractBase>, Response<HealthProfessionalPersonalizedDataContract>>(ref _client, _container, _client.ReadHealthProfessionalPersonalized, new Request<Infrastructure.DataContract.DataContractBase> { DataContract = new Infrastructure.DataContract.DataContractBase { UniqueId = uniqueId } }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }
         
        /// <summary>
        /// Pairs with ReadHealthProfessionalPersonalized: identical request body, different
        /// operation. As with the configuration pair, the operation decides how the Guid is
        /// interpreted.
        /// </summary>
        public HealthProfessionalPersonalizedDataContract ReadHealthProfessionalPersonalizedByHealthProfessionalUniqueId(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            Response<HealthProfessionalPersonalizedDataContract> result = ServiceRepair<ICdmService>.Execute<Request<Infrastructure.DataContract.DataContractBase>, Response<HealthProfessionalPersonalizedDataContract>>(ref _client, _container, _client.ReadHealthProfessionalPersonalizedByHealthProfessionalUniqueId, new Request<Infrastructure.DataContract.DataContractBase> { DataContract = new Infrastructure.DataContract.DataContractBase { UniqueId = uniqueId } }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }
         
        /// <summary>
        /// Single-id lookup of a restriction record; the request and return handling match the
        /// other id-based reads.
        /// </summary>
        public HealthProfessionalRestrictionDataContract ReadHealthProfessionalRestriction(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            Response<HealthProfessionalRestrictionDataContract> result = ServiceRepair<ICdmService>.Execute<Request<Infrastructure.DataContract.DataContractBase>, Response<HealthProfessionalRestrictionDataContract>>(ref _client, _container, _client.ReadHealthProfessionalRestriction, new Request<Infrastructure.DataContract.DataContractBase> { DataContract = new Infrastructure.DataContract.DataContractBase { UniqueId = uniqueId } }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }
         
        /// <summary>
        /// Single-id lookup of a specialty record; the null on an inactive context applies here as
        /// everywhere in the class.
        /// </summary>
        public HealthProfessionalSpecialtyDataContract ReadHealthProfessionalSpecialty(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            Response<HealthProfessionalSpecialtyDataContract> result = ServiceRepair<ICdmService>.Execute<Request<Infrastructure.DataContract.DataContractBase>, Response<HealthProfessionalSpecialtyDataContract>>(ref _client, _container, _client.ReadHealthProfessionalSpecialty, new Request<Infrastructure.DataContract.DataContractBase> { DataContract = new Infrastructure.DataContract.DataContractBase { UniqueId = uniqueId } }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }
         
        /// <summary>
        /// Returns the ImageDataContract exactly as the service delivers it, with no processing of
        /// its content on this side.
        /// </summary>
        public ImageDataContract ReadImage(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            Response<ImageDataContract> result = ServiceRepair<ICdmService>.Execute<Request<Infrastructure.DataContract.DataContractBase>, Response<ImageDataContract>>(ref _client, _container, _client.ReadImage, new Request<Infrastructure.DataContract.DataContractBase> { DataContract = new Infrastructure.DataContract.DataContractBase { UniqueId = uniqueId } }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }
         
        /// <summary>
        /// Single-id lookup of an ingredient, built the same way as the other id-based reads.
        /// </summary>
        public IngredientDataContract ReadIngredient(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            Response<IngredientDataContract> result = ServiceRepair<ICdmService>.Execute<Request<Infrastructure.DataContract.DataContractBase>, Response<IngredientDataContract>>(ref _client, _container, _client.ReadIngredient, new Request<Infrastructure.DataContract.DataContractBase> { DataContract = new Infrastructure.DataContract.DataContractBase { UniqueId = uniqueId } }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }
         
        /// <summary>
        /// Reads one inventory record by its own UniqueId. For several records keyed by pack ids,
        /// ReadInventoryByPackUniqueIds sends a Guid array instead.
        /// </summary>
        public InventoryDataContract ReadInventory(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            Response<InventoryDataContract> result = ServiceRepair<ICdmService>.Execute<Request<Infrastructure.DataContract.DataContractBase>, Response<InventoryDataContract>>(ref _client, _container, _client.ReadInventory, new Request<Infrastructure.DataContract.DataContractBase> { DataContract = new Infrastructure.DataContract.DataContractBase { UniqueId = uniqueId } }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }
         
        /// <summary>
        /// The Guid array is forwarded as is, so duplicates or an empty array reach the service
        /// unchanged. How many entries come back is up to the service.
        /// </summary>
        public InventoryDataContract[] ReadInventoryByPackUniqueIds(Guid[] request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            Response<InventoryDataContract[]> result = ServiceRepair<ICdmService>.Execute<Request<Guid[]>, Response<InventoryDataContract[]>>(ref _client, _container, _client.ReadInventoryByPackUniqueIds, new Request<Guid[]> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }
         
        /// <summary>
        /// Single-id lookup of an inventory device, following the same two context checks around
        /// the call.
        /// </summary>
        public InventoryDeviceDataContract ReadInventoryDevice(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            Response<InventoryDeviceDataContract> result = ServiceRepair<ICdmService>.Execute<Request<Infrastructure.DataContract.DataContractBase>, Response<InventoryDeviceDataContract>>(ref _client, _container, _client.ReadInventoryDevice, new Request<Infrastructure.DataContract.DataContractBase> { DataContract = new Infrastructure.DataContract.DataContractBase { UniqueId = uniqueId } }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }
         
        /// <summary>
        /// Here ReadInventoryHistoryResultDataContract resolves through the using alias at the top
        /// to the type in Infrastructure.DataContract.CDM, which fixes which of any same-named
        /// types this signature and the Response type parameter mean.
        /// </summary>
        public ReadInventoryHistoryResultDataContract[] ReadInventoryHistoryByCriteria(ReadInventoryHistoryCriteriaDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            Response<ReadInventoryHistoryResultDataContract[]> result = ServiceRepair<ICdmService>.Execute<Request<ReadInventoryHistoryCriteriaDataContract>, Response<ReadInventoryHistoryResultDataContract[]>>(ref _client, _container, _client.ReadInventoryHistoryByCriteria, new Request<ReadInventoryHistoryCriteriaDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }
         
        /// <summary>
        /// Single-id lookup of a lab test; the Guid is placed in UniqueId of a fresh
        /// DataContractBase.
        /// </summary>
        public LabTestDataContract ReadLabTest(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            Response<LabTestDataContract> result = ServiceRepair<ICdmService>.Execute<Request<Infrastructure.DataContract.DataContractBase>, Response<LabTestDataContract>>(ref _client, _container, _client.ReadLabTest, new Request<Infrastructure.DataContract.DataContractBase> { DataContract = new Infrastructure.DataContract.DataContractBase { UniqueId = uniqueId } }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }
         
        /// <summary>
        /// Unlike ReadGroupsOnHandQuantity and ReadInventoryByPackUniqueIds, the ids arrive already
        /// wrapped in a GuidListDataContract and are passed through in that form. The result is an
        /// array of login attempts.
        /// </summary>
        public LoginAttemptDataContract[] ReadLastSuccessfulLoginByApplicationUsers(GuidListDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            Response<LoginAttemptDataContract[]> result = ServiceRepair<ICdmService>.Execute<Request<GuidListDataContract>, Response<LoginAttemptDataContract[]>>(ref _client, _container, _client.ReadLastSuccessfulLoginByApplicationUsers, new Request<GuidListDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }
         
        /// <summary>
        /// The argument contract is forwarded whole, and a single ListDataContract is returned.
        /// Compare ReadListItem, which fetches one item by id.
        /// </summary>
        public ListDataContract ReadList(ReadListArgumentDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            Response<ListDataContract> result = ServiceRepair<ICdmService>.Execute<Request<ReadListArgumentDataContract>, Response<ListDataContract>>(ref _client, _container, _client.ReadList, new Request<ReadListArgumentDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }
         
        /// <summary>
        /// The last single-id lookup in this set. Its result goes through the same post-call
        /// context check, so a list item fetched while the context turned inactive is never handed
        /// back.
        /// </summary>
        public ListItemDataContract ReadListItem(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            Response<ListItemDataContract> result = ServiceRepair<ICdmService>.Execute<Request<Infrastructure.DataContract.DataContractBase>, Response<ListItemDataContract>>(ref _client, _container, _client.ReadListItem, new Request<Infrastructure.DataContract.DataContractBase> { DataContract = new Infrastructure.DataContract.DataContractBase { UniqueId = uniqueId } }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            // Returning the payload directly means a null DataContract in the response reaches the
            // caller as null, just like the inactive-context case.
            return result.DataContract;
        }
    }
}
