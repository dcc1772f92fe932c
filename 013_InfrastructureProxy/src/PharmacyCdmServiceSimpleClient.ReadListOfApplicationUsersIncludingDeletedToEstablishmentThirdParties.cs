/*
 * Reads lists of pharmacy reference records from a remote IPharmacyCdmService, keyed by a
 * GuidListDataContract. Every method follows the same steps: check that the user context is
 * active, let ServiceRepair.AutoRepair examine the shared _client, run the matching service
 * operation through ServiceRepair.Execute inside a Request wrapper, check the context again, and
 * unwrap the response's DataContract. The fields _client, _container and _userContextSensitive
 * belong to this partial class and are shared by all these methods. Whenever the context is
 * inactive, before or after the call, the method returns null instead of data.
 */
using System.Collections.Generic;
using Infrastructure.Common.Context;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Infrastructure.Interface;
using Unity;

namespace Infrastructure.Proxy
{
    public partial class PharmacyCdmServiceSimpleClient : IPharmacyCdmServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        /// <summary>
        /// Fetches application users for the ids in request, including deleted ones, as the
        /// operation name says. The result is either the service's DataContract array or null when
        /// the user context is inactive, so callers must handle null.
        /// </summary>
        public ApplicationUserDataContract[] ReadListOfApplicationUsersIncludingDeleted(GuidListDataContract request)
        {
            // Guard before any network work: with an inactive context, AutoRepair and Execute are
            // never reached, so _client is left untouched.
            if (!_userContextSensitive.IsActive) return null;
            // _client is passed by ref, so AutoRepair can replace the field itself, not just a
            // local copy. It must run before the next statement, because that statement builds its
            // delegate from the value _client holds at that point.
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // C# evaluates arguments left to right, so
            // _client.ReadListOfApplicationUsersIncludingDeleted becomes a delegate bound to the
            // client instance present after AutoRepair. The caller's GuidListDataContract is not
            // copied; the wrapper's DataContract refers to the same object. The trailing true and
            // the false in AutoRepair are positional flags whose meaning lies inside
            // ServiceRepair.
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfApplicationUsersIncludingDeleted,
                new Request<GuidListDataContract>
                {
                    DataContract = request
                }, true);
            // The context may have become inactive while the remote call was running. If so, the
            // reply is dropped and null is returned even though the service answered.
            if (!_userContextSensitive.IsActive) return null;
            // Only the payload leaves this method; anything else on the response wrapper is not
            // passed on to the caller.
            return response.DataContract;
        }

        /// <summary>
        /// Same steps for card beneficiaries. A request holding, for example, three ids travels as
        /// Request&lt;GuidListDataContract&gt;{DataContract = request}. What comes back is the
        /// CardBeneficiaryDataContract array the service puts in its response.
        /// </summary>
        public CardBeneficiaryDataContract[] ReadListOfCardBeneficiaries(GuidListDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfCardBeneficiaries,
                new Request<GuidListDataContract>
                {
                    DataContract = request
                }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Unlike ReadListOfCardBeneficiaries, this one returns IEnumerable, following the type of
        /// the service operation it calls. Callers should not index into it or rely on a Length
        /// property.
        /// </summary>
        public IEnumerable<CardBeneficiaryDataContract> ReadListOfCardBeneficiariesByCardUniqueIds(GuidListDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfCardBeneficiariesByCardUniqueIds,
                new Request<GuidListDataContract>
                {
                    DataContract = request
                }, true);
            if (!_userContextSensitive.IsActive) return null;
            // The IEnumerable is returned just as received, with no copy or materialization here.
            return response.DataContract;
        }

        /// <summary>
        /// Reads cards by id. In a changed version the two IsActive checks should stay on either
        /// side of AutoRepair/Execute so that inactive-context behaviour matches the other methods.
        /// </summary>
        public CardDataContract[] ReadListOfCards(GuidListDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfCards,
                new Request<GuidListDataContract>
                {
                    DataContract = request
                }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Reads category third parties. Only the delegate and the element type change from the
        /// methods above.
        /// </summary>
        public CategoryThirdPartyDataContract[] ReadListOfCategoryThirdParties(GuidListDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfCategoryThirdParties,
                new Request<GuidListDataContract>
                {
                    DataContract = request
                }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Reads chains. A null result here may mean an inactive user context, so callers cannot
        /// treat null alone as a service answer.
        /// </summary>
        public ChainDataContract[] ReadListOfChains(GuidListDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfChains,
                new Request<GuidListDataContract>
                {
                    DataContract = request
                }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Reads classifications, using the same guard, repair, execute, guard order.
        /// </summary>
        public ClassificationDataContract[] ReadListOfClassifications(GuidListDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfClassifications,
                new Request<GuidListDataContract>
                {
                    DataContract = request
                }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Returns IEnumerable like ReadListOfCardBeneficiariesByCardUniqueIds. Any change to the
        /// signature has to match the IPharmacyCdmServiceSimpleClient declaration.
        /// </summary>
        public IEnumerable<ClinicalServiceSubTypeDataContract> ReadListOfClinicalServiceSubTypes(GuidListDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfClinicalServiceSubTypes,
                new Request<GuidListDataContract>
                {
                    DataContract = request
                }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Reads communication response codes through the shared _client field. Any client that
        /// AutoRepair or Execute swap in here is the one later methods will use.
        /// </summary>
        public CommunicationResponseCodeDataContract[] ReadListOfCommunicationResponseCodes(GuidListDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfCommunicationResponseCodes,
                new Request<GuidListDataContract>
                {
                    DataContract = request
                }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Reads compound recipe ingredients. The request's ids are forwarded unchanged; no
        /// filtering or deduplication happens on this side.
        /// </summary>
        public CompoundRecipeIngredientDataContract[] ReadListOfCompoundRecipeIngredients(GuidListDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfCompoundRecipeIngredients,
                new Request<GuidListDataContract>
                {
                    DataContract = request
                }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Reads compound recipes. Each call rebuilds its Request wrapper, so no request state
        /// carries over between calls.
        /// </summary>
        public CompoundRecipeDataContract[] ReadListOfCompoundRecipes(GuidListDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfCompoundRecipes,
                new Request<GuidListDataContract>
                {
                    DataContract = request
                }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Reads compounding details, with the same inactive-context null result before and after
        /// the remote call.
        /// </summary>
        public CompoundingDetailDataContract[] ReadListOfCompoundingDetails(GuidListDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfCompoundingDetails,
                new Request<GuidListDataContract>
                {
                    DataContract = request
                }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Reads compounding type details. When adding a new read method, copy this shape and
        /// replace only the return type and the delegate passed to Execute.
        /// </summary>
        public CompoundingTypeDetailDataContract[] ReadListOfCompoundingTypeDetails(GuidListDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfCompoundingTypeDetails,
                new Request<GuidListDataContract>
                {
                    DataContract = request
                }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Reads compounding types. The element type of the response is set by the service
        /// operation chosen as the delegate.
        /// </summary>
        public CompoundingTypeDataContract[] ReadListOfCompoundingTypes(GuidListDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfCompoundingTypes,
                new Request<GuidListDataContract>
                {
                    DataContract = request
                }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Reads configurations. ServiceRepair is closed over IPharmacyCdmService, the same
        /// contract type as _client, in both calls.
        /// </summary>
        public ConfigurationDataContract[] ReadListOfConfigurations(GuidListDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfConfigurations,
                new Request<GuidListDataContract>
                {
                    DataContract = request
                }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Reads consent forms, with no transformation between the service reply and the return
        /// value.
        /// </summary>
        public ConsentFormDataContract[] ReadListOfConsentForms(GuidListDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfConsentForms,
                new Request<GuidListDataContract>
                {
                    DataContract = request
                }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Reads countries. An empty id list is still sent to the service; nothing here
        /// short-circuits it.
        /// </summary>
        public CountryDataContract[] ReadListOfCountries(GuidListDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfCountries,
                new Request<GuidListDataContract>
                {
                    DataContract = request
                }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Reads creatinine clearance formulas, returning the service array as received.
        /// </summary>
        public CreatinineClearanceFormulaDataContract[] ReadListOfCreatinineClearanceFormulas(GuidListDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfCreatinineClearanceFormulas,
                new Request<GuidListDataContract>
                {
                    DataContract = request
                }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Reads device parameters, following the same pattern and returning null when the user
        /// context is inactive.
        /// </summary>
        public DeviceParameterDataContract[] ReadListOfDeviceParameters(GuidListDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfDeviceParameters,
                new Request<GuidListDataContract>
                {
                    DataContract = request
                }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Reads devices. The second IsActive check decides between null and the payload only after
        /// Execute has returned.
        /// </summary>
        public DeviceDataContract[] ReadListOfDevices(GuidListDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfDevices,
                new Request<GuidListDataContract>
                {
                    DataContract = request
                }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Reads dispensing options, passing the container along with the ref client to both
        /// ServiceRepair calls.
        /// </summary>
        public DispensingOptionDataContract[] ReadListOfDispensingOptions(GuidListDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfDispensingOptions,
                new Request<GuidListDataContract>
                {
                    DataContract = request
                }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Reads establishment third parties, the last method in this part of the partial class,
        /// and keeps the same contract as the others.
        /// </summary>
        public EstablishmentThirdPartyDataContract[] ReadListOfEstablishmentThirdParties(GuidListDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfEstablishmentThirdParties,
                new Request<GuidListDataContract>
                {
                    DataContract = request
                }, true);
            // Checked again after the reply arrives, so a context switched off mid-call never gets
            // this data.
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }
    }
}
