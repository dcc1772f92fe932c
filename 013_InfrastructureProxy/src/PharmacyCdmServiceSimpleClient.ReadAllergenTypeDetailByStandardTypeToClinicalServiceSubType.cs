/*
 * Forwards read queries to a pharmacy CDM service and returns the unwrapped results, one public
 * method per query. Every method runs the same sequence. It returns null if the user context in
 * _userContextSensitive is inactive, then passes _client and _container by reference to
 * ServiceRepair.AutoRepair. It then runs the call through ServiceRepair.Execute with the argument
 * wrapped in a Request, checks the user context again, and returns the Response's DataContract.
 * All methods share _client, _container and _userContextSensitive, and either ServiceRepair call
 * may replace _client because it is passed by ref.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;

using Unity;
using Infrastructure.Common.Context;
using Infrastructure.Common.Service;

using Infrastructure.Interface;

using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Patient;

namespace Infrastructure.Proxy
{
    public partial class PharmacyCdmServiceSimpleClient : IPharmacyCdmServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        /// <summary>
        /// Sends the caller's criteria contract unchanged as the Request payload. The result is
        /// null if the user context is inactive before or after the call, or if the response
        /// carries a null DataContract, so callers cannot tell these cases apart from the return
        /// value alone.
        /// </summary>
        public AllergenTypeDetailDataContract ReadAllergenTypeDetailByStandardType(ReadAllergenTypeDetailByStandardTypeDataContract request)
        {
            // Checking first means no repair attempt and no service traffic happen while the user
            // context is inactive.
            if (_userContextSensitive.IsActive == false)
            {
                return null;
            }

            // Runs before the service call and receives _client by reference, so any instance it
            // puts in place is the one the next line binds to. AutoRepair is passed false here and
            // Execute is passed true, and every method in this class keeps that same pairing.
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            // The method group _client.ReadAllergenTypeDetailByStandardType is bound to whichever
            // _client instance is held when this argument list is evaluated, which is after
            // AutoRepair has run. The two type arguments name the request and response wrappers
            // and must agree with that method group's parameter and return types.
            var response = ServiceRepair<IPharmacyCdmService>.Execute<Request<ReadAllergenTypeDetailByStandardTypeDataContract>, Response<AllergenTypeDetailDataContract>>(ref _client, _container, _client.ReadAllergenTypeDetailByStandardType, new Request<ReadAllergenTypeDetailByStandardTypeDataContract>() { DataContract = request }, true);

            // Rechecking after the call discards the result if the user context became inactive
            // while the request was in flight.
            if (_userContextSensitive.IsActive == false)
            {
                return null;
            }

            // Only the payload is handed back; the Response wrapper itself goes no further than
            // this method.
            return response.DataContract;
        }

        /// <summary>
        /// The service takes a Request&lt;DataContractBase&gt;, so the bare Guid is wrapped in a
        /// new DataContractBase as its UniqueId. ReadApplicationUserByUniqueId,
        /// ReadApplicationUserDisclaimerExpiredForUser, ReadCard, ReadCardBeneficiary, ReadChain
        /// and ReadClassification build their requests the same way.
        /// </summary>
        public AllergenTypeDataContract ReadAllergenTypeForAllergenTypeDetail(Guid uniqueId)
        {
            if (_userContextSensitive.IsActive == false)
            {
                return null;
            }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            // The DataContractBase is created fresh for each call, and only its UniqueId is set.
            var response = ServiceRepair<IPharmacyCdmService>.Execute<Request<DataContractBase>, Response<AllergenTypeDataContract>>(ref _client, _container, _client.ReadAllergenTypeForAllergenTypeDetail, new Request<DataContractBase>() { DataContract = new DataContractBase() { UniqueId = uniqueId } }, true);

            if (_userContextSensitive.IsActive == false)
            {
                return null;
            }

            return response.DataContract;
        }

        /// <summary>
        /// Unlike the UniqueId lookups, the Guid goes straight into a Request&lt;Guid&gt; with no
        /// DataContractBase around it. ReadApplicationUserByHealthProfessionalId,
        /// ReadApplicationUserForDisplay and ReadChildrenSpecialConsiderations do the same.
        /// Switching between the two forms changes the request type argument given to Execute.
        /// </summary>
        public ApplicationNodeDataContract ReadApplicationNodeByWorkstation(Guid request)
        {
            if (_userContextSensitive.IsActive == false)
            {
                return null;
            }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            var response = ServiceRepair<IPharmacyCdmService>.Execute<Request<Guid>, Response<ApplicationNodeDataContract>>(ref _client, _container, _client.ReadApplicationNodeByWorkstation, new Request<Guid>() { DataContract = request }, true);

            if (_userContextSensitive.IsActive == false)
            {
                return null;
            }

            return response.DataContract;
        }

        /// <summary>
        /// Passes the caller's ReadApplicationUserRequestDataContract through as the payload.
        /// Nothing here checks it, so a null argument is placed in the Request as is.
        /// </summary>
        public ApplicationUserDataContract ReadApplicationUser(ReadApplicationUserRequestDataContract request)
        {
            if (_userContextSensitive.IsActive == false)
            {
                return null;
            }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            var response = ServiceRepair<IPharmacyCdmService>.Execute<Request<ReadApplicationUserRequestDataContract>, Response<ApplicationUserDataContract>>(ref _client, _container, _client.ReadApplicationUser, new Request<ReadApplicationUserRequestDataContract>() { DataContract = request }, true);

            if (_userContextSensitive.IsActive == false)
            {
                return null;
            }

            return response.DataContract;
        }

        /// <summary>
        /// Returns the same user contract type as ReadApplicationUser, but the lookup key is a raw
        /// Guid sent as Request&lt;Guid&gt;.
        /// </summary>
        public ApplicationUserDataContract ReadApplicationUserByHealthProfessionalId(Guid request)
        {
            if (_userContextSensitive.IsActive == false)
            {
                return null;
            }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            var response = ServiceRepair<IPharmacyCdmService>.Execute<Request<Guid>, Response<ApplicationUserDataContract>>(ref _client, _container, _client.ReadApplicationUserByHealthProfessionalId, new Request<Guid>() { DataContract = request }, true);

            if (_userContextSensitive.IsActive == false)
            {
                return null;
            }

            return response.DataContract;
        }

        /// <summary>
        /// The login string is sent as a Request&lt;string&gt; payload with no trimming or null
        /// check in this method, so an empty or null login reaches the service unchanged.
        /// </summary>
        public ApplicationUserDataContract ReadApplicationUserByLogin(string request)
        {
            if (_userContextSensitive.IsActive == false)
            {
                return null;
            }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            var response = ServiceRepair<IPharmacyCdmService>.Execute<Request<string>, Response<ApplicationUserDataContract>>(ref _client, _container, _client.ReadApplicationUserByLogin, new Request<string>() { DataContract = request }, true);

            if (_userContextSensitive.IsActive == false)
            {
                return null;
            }

            return response.DataContract;
        }

        /// <summary>
        /// Returns the same user contract as the other user reads, keyed here by a UniqueId wrapped
        /// in DataContractBase.
        /// </summary>
        public ApplicationUserDataContract ReadApplicationUserByUniqueId(Guid uniqueId)
        {
            if (_userContextSensitive.IsActive == false)
            {
                return null;
            }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            var response = ServiceRepair<IPharmacyCdmService>.Execute<Request<DataContractBase>, Response<ApplicationUserDataContract>>(ref _client, _container, _client.ReadApplicationUserByUniqueId, new Request<DataContractBase>() { DataContract = new DataContractBase() { UniqueId = uniqueId } }, true);

            if (_userContextSensitive.IsActive == false)
            {
                return null;
            }

            return response.DataContract;
        }

        /// <summary>
        /// Returns an array. As with the single-item reads, null means either an inactive user
        /// context or a null payload from the service, not necessarily that nothing matched.
        /// </summary>
        public ApplicationUserAcceptedDisclaimerDataContract[] ReadApplicationUserDisclaimerExpiredForUser(Guid uniqueId)
        {
            if (_userContextSensitive.IsActive == false)
            {
                return null;
            }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            var response = ServiceRepair<IPharmacyCdmService>.Execute<Request<DataContractBase>, Response<ApplicationUserAcceptedDisclaimerDataContract[]>>(ref _client, _container, _client.ReadApplicationUserDisclaimerExpiredForUser, new Request<DataContractBase>() { DataContract = new DataContractBase() { UniqueId = uniqueId } }, true);

            if (_userContextSensitive.IsActive == false)
            {
                return null;
            }

            return response.DataContract;
        }

        /// <summary>
        /// Sends a raw Guid and receives an array of user contracts rather than a single user.
        /// </summary>
        public ApplicationUserDataContract[] ReadApplicationUserForDisplay(Guid request)
        {
            if (_userContextSensitive.IsActive == false)
            {
                return null;
            }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            var response = ServiceRepair<IPharmacyCdmService>.Execute<Request<Guid>, Response<ApplicationUserDataContract[]>>(ref _client, _container, _client.ReadApplicationUserForDisplay, new Request<Guid>() { DataContract = request }, true);

            if (_userContextSensitive.IsActive == false)
            {
                return null;
            }

            return response.DataContract;
        }

        /// <summary>
        /// The IEnumerable&lt;Guid&gt; is placed in the Request exactly as given; this method does
        /// not turn it into a list or array before the call.
        /// </summary>
        public ApplicationUserPersonDataContract[] ReadApplicationUserPersons(IEnumerable<Guid> request)
        {
            if (_userContextSensitive.IsActive == false)
            {
                return null;
            }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            var response = ServiceRepair<IPharmacyCdmService>.Execute<Request<IEnumerable<Guid>>, Response<ApplicationUserPersonDataContract[]>>(ref _client, _container, _client.ReadApplicationUserPersons, new Request<IEnumerable<Guid>>() { DataContract = request }, true);

            if (_userContextSensitive.IsActive == false)
            {
                return null;
            }

            return response.DataContract;
        }

        /// <summary>
        /// The GuidListDataContract is passed through unchanged. The result is typed IEnumerable
        /// rather than an array, so callers get only enumeration from the declared type.
        /// </summary>
        public IEnumerable<AppointmentTypeDataContract> ReadAppointmentTypes(GuidListDataContract request)
        {
            if (_userContextSensitive.IsActive == false)
            {
                return null;
            }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            var response = ServiceRepair<IPharmacyCdmService>.Execute<Request<GuidListDataContract>, Response<IEnumerable<AppointmentTypeDataContract>>>(ref _client, _container, _client.ReadAppointmentTypes, new Request<GuidListDataContract>() { DataContract = request }, true);

            if (_userContextSensitive.IsActive == false)
            {
                return null;
            }

            return response.DataContract;
        }

        /// <summary>
        /// All UPC strings go to the service as one string array in a single call, and the matches
        /// come back as one array of search result contracts.
        /// </summary>
        public InventoryByUpcSearchResultsDataContract[] ReadByUpc(string[] request)
        {
            if (_userContextSensitive.IsActive == false)
            {
                return null;
            }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            var response = ServiceRepair<IPharmacyCdmService>.Execute<Request<string[]>, Response<InventoryByUpcSearchResultsDataContract[]>>(ref _client, _container, _client.ReadByUpc, new Request<string[]>() { DataContract = request }, true);

            if (_userContextSensitive.IsActive == false)
            {
                return null;
            }

            return response.DataContract;
        }

        /// <summary>
        /// Looks up a card by UniqueId, using the same DataContractBase wrapping as the other
        /// UniqueId reads.
        /// </summary>
        public CardDataContract ReadCard(Guid uniqueId)
        {
            if (_userContextSensitive.IsActive == false)
            {
                return null;
            }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            var response = ServiceRepair<IPharmacyCdmService>.Execute<Request<DataContractBase>, Response<CardDataContract>>(ref _client, _container, _client.ReadCard, new Request<DataContractBase>() { DataContract = new DataContractBase() { UniqueId = uniqueId } }, true);

            if (_userContextSensitive.IsActive == false)
            {
                return null;
            }

            return response.DataContract;
        }

        /// <summary>
        /// Builds its request like ReadCard, but the service call and response type are the card
        /// beneficiary ones.
        /// </summary>
        public CardBeneficiaryDataContract ReadCardBeneficiary(Guid uniqueId)
        {
            if (_userContextSensitive.IsActive == false)
            {
                return null;
            }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            var response = ServiceRepair<IPharmacyCdmService>.Execute<Request<DataContractBase>, Response<CardBeneficiaryDataContract>>(ref _client, _container, _client.ReadCardBeneficiary, new Request<DataContractBase>() { DataContract = new DataContractBase() { UniqueId = uniqueId } }, true);

            if (_userContextSensitive.IsActive == false)
            {
                return null;
            }

            return response.DataContract;
        }

        /// <summary>
        /// Returns the same CardDataContract type as ReadCard, but the service chooses the card
        /// from the criteria in ReadCardDataContract instead of from a UniqueId.
        /// </summary>
        public CardDataContract ReadCardByFilter(ReadCardDataContract request)
        {
            if (_userContextSensitive.IsActive == false)
            {
                return null;
            }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            var response = ServiceRepair<IPharmacyCdmService>.Execute<Request<ReadCardDataContract>, Response<CardDataContract>>(ref _client, _container, _client.ReadCardByFilter, new Request<ReadCardDataContract>() { DataContract = request }, true);

            if (_userContextSensitive.IsActive == false)
            {
                return null;
            }

            return response.DataContract;
        }

        /// <summary>
        /// The parent criteria contract is sent unchanged, and the children come back as an
        /// IEnumerable, or as null under the same conditions as every other read here.
        /// </summary>
        public IEnumerable<CategoryThirdPartyDataContract> ReadCategoryThirdPartyByParentUniqueId(ReadCategoryThirdPartyByParentDataContract request)
        {
            if (_userContextSensitive.IsActive == false)
            {
                return null;
            }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            var response = ServiceRepair<IPharmacyCdmService>.Execute<Request<ReadCategoryThirdPartyByParentDataContract>, Response<IEnumerable<CategoryThirdPartyDataContract>>>(ref _client, _container, _client.ReadCategoryThirdPartyByParentUniqueId, new Request<ReadCategoryThirdPartyByParentDataContract>() { DataContract = request }, true);

            if (_userContextSensitive.IsActive == false)
            {
                return null;
            }

            return response.DataContract;
        }

        /// <summary>
        /// This is the only read here that takes no caller input.
        /// </summary>
        public TenantDataContract ReadCdmMasterTenant()
        {
            if (_userContextSensitive.IsActive == false)
            {
                return null;
            }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            // A new EmptyDataContract fills the Request, so the call is sent with a non-null
            // payload even though there is nothing to send.
            var response = ServiceRepair<IPharmacyCdmService>.Execute<Request<EmptyDataContract>, Response<TenantDataContract>>(ref _client, _container, _client.ReadCdmMasterTenant, new Request<EmptyDataContract>() { DataContract = new EmptyDataContract() }, true);

            if (_userContextSensitive.IsActive == false)
            {
                return null;
            }

            return response.DataContract;
        }

        /// <summary>
        /// Looks up a chain by UniqueId, wrapped in DataContractBase like ReadCard and
        /// ReadClassification.
        /// </summary>
        public ChainDataContract ReadChain(Guid uniqueId)
        {
            if (_userContextSensitive.IsActive == false)
            {
                return null;
            }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            var response = ServiceRepair<IPharmacyCdmService>.Execute<Request<DataContractBase>, Response<ChainDataContract>>(ref _client, _container, _client.ReadChain, new Request<DataContractBase>() { DataContract = new DataContractBase() { UniqueId = uniqueId } }, true);

            if (_userContextSensitive.IsActive == false)
            {
                return null;
            }

            return response.DataContract;
        }

        /// <summary>
        /// Sends the Guid unwrapped as Request&lt;Guid&gt; and returns an array of special
        /// consideration contracts.
        /// </summary>
        public SpecialConsiderationDataContract[] ReadChildrenSpecialConsiderations(Guid request)
        {
            if (_userContextSensitive.IsActive == false)
            {
                return null;
            }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            var response = ServiceRepair<IPharmacyCdmService>.Execute<Request<Guid>, Response<SpecialConsiderationDataContract[]>>(ref _client, _container, _client.ReadChildrenSpecialConsiderations, new Request<Guid>() { DataContract = request }, true);

            if (_userContextSensitive.IsActive == false)
            {
                return null;
            }

            return response.DataContract;
        }

        /// <summary>
        /// Returns a single classification for one UniqueId, in contrast to
        /// ReadClassificationByValues, which returns an array from criteria.
        /// </summary>
        public ClassificationDataContract ReadClassification(Guid uniqueId)
        {
            if (_userContextSensitive.IsActive == false)
            {
                return null;
            }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            var response = ServiceRepair<IPharmacyCdmService>.Execute<Request<DataContractBase>, Response<ClassificationDataContract>>(ref _client, _container, _client.ReadClassification, new Request<DataContractBase>() { DataContract = new DataContractBase() { UniqueId = uniqueId } }, true);

            if (_userContextSensitive.IsActive == false)
            {
                return null;
            }

            return response.DataContract;
        }

        /// <summary>
        /// The criteria contract is passed through as is. The result is an array, and it is null
        /// when the user context is inactive or the service returns no payload.
        /// </summary>
        public ClassificationDataContract[] ReadClassificationByValues(ReadClassificationByCriteriaDataContract request)
        {
            if (_userContextSensitive.IsActive == false)
            {
                return null;
            }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            var response = ServiceRepair<IPharmacyCdmService>.Execute<Request<ReadClassificationByCriteriaDataContract>, Response<ClassificationDataContract[]>>(ref _client, _container, _client.ReadClassificationByValues, new Request<ReadClassificationByCriteriaDataContract>() { DataContract = request }, true);

            if (_userContextSensitive.IsActive == false)
            {
                return null;
            }

            return response.DataContract;
        }

        /// <summary>
        /// Sends the caller's ReadClinicalServiceSubTypeDataContract unchanged and returns a single
        /// sub-type contract, following the same check, repair, execute and recheck sequence as the
        /// methods above.
        /// </summary>
        public ClinicalServiceSubTypeDataContract ReadClinicalServiceSubType(ReadClinicalServiceSubTypeDataContract request)
        {
            if (_userContextSensitive.IsActive == false)
            {
                return null;
            }

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            var response = ServiceRepair<IPharmacyCdmService>.Execute<Request<ReadClinicalServiceSubTypeDataContract>, Response<ClinicalServiceSubTypeDataContract>>(ref _client, _container, _client.ReadClinicalServiceSubType, new Request<ReadClinicalServiceSubTypeDataContract>() { DataContract = request }, true);

            if (_userContextSensitive.IsActive == false)
            {
                return null;
            }

            return response.DataContract;
        }
    }
}
