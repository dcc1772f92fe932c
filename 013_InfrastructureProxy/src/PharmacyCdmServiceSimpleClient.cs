/*
 * Exposes pharmacy catalog, compound recipe, device, establishment, user and pricing operations as
 * plain method calls over a remote service proxy resolved from a Unity container. Each operation
 * follows the same sequence: skip the call when the user context is inactive, run
 * ServiceRepair.AutoRepair on the shared proxy field, then pass the proxy's operation and a
 * Request wrapper around the argument to ServiceRepair.Execute. Value-returning operations check
 * the user context again after the call and return a default instead of the response when it is no
 * longer active. Operations that return a Guid unwrap the UniqueId from the DataContractBase the
 * service sends back.
 */
using Infrastructure.DataContract.CDM;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Infrastructure.Common.Context;
using Unity;
using Infrastructure.Interface;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Infrastructure.Common.Service;
using Infrastructure.DataContract;

namespace Infrastructure.Proxy
{
    public partial class PharmacyCdmServiceSimpleClient : IPharmacyCdmServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        /// <summary>
        /// Proxy shared by every operation. It is passed by ref to AutoRepair and Execute, so those
        /// helpers may replace the instance between calls, and later operations use whatever they
        /// left here.
        /// </summary>
        private IPharmacyCdmService _client;

        /// <summary>
        /// Container used once at construction to resolve the user context and the proxy, and then
        /// handed to every ServiceRepair call.
        /// </summary>
        private readonly IUnityContainer _container;

        /// <summary>
        /// User context whose IsActive flag gates each operation before the remote call and, for
        /// value-returning operations, again before the response is handed back.
        /// </summary>
        private readonly IUserContextSensitive _userContextSensitive;

        /// <summary>
        /// Contructeur
        /// </summary>
        public PharmacyCdmServiceSimpleClient(IUnityContainer container)
        {
            _container = container;
            // The user context is resolved before the proxy, so the IsActive guards have a context
            // to read as soon as the constructor returns.
            _userContextSensitive = _container.Resolve<IUserContextSensitive>();
            if (_client == null)
            {
                // No field initializer sets _client, so construction resolves the proxy here and
                // callers get a usable client without a separate setup call.
                InitializeClient();
            }
        }

        /// <summary>
        /// Initialiser le client
        /// </summary>
        private void InitializeClient()
        {
            // The proxy comes from the container's registration for IPharmacyCdmService, so the
            // concrete channel and its binding are decided there and not in this class.
            _client = _container.Resolve<IPharmacyCdmService>();
        }

        /// <summary>
        /// Adresse du endpoint.
        /// </summary>
        public EndpointAddress EndPointAddress
        {
            // Reads and writes go straight to the resolved proxy, so this class keeps no address
            // of its own; changing it here changes the target of every later operation.
            get
            {
                // The cast requires the container's IPharmacyCdmService implementation to also
                // implement IEndPointAddress; if it does not, both the getter and the setter throw
                // InvalidCastException.
                return ((IEndPointAddress)_client).EndPointAddress;
            }
            set
            {
                ((IEndPointAddress)_client).EndPointAddress = value;
            }
        }

        /// <summary>
        /// Activer une recette de composé.
        /// </summary>
        public void ActivateCompoundRecipe(CompoundRecipeActivationDataContract request)
        {
            // When the context is inactive, the method returns before AutoRepair or the remote
            // call, so nothing is sent.
            if (!_userContextSensitive.IsActive) return;
            // AutoRepair runs before the method group on the next line is evaluated, so the
            // delegate handed to Execute is bound to the proxy instance AutoRepair leaves in
            // _client.
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // Void operations pass false as the last Execute argument and ignore its result, while
            // every value-returning operation in this class passes true.
            ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ActivateCompoundRecipe, new Request<CompoundRecipeActivationDataContract> { DataContract = request }, false);
        }

        /// <summary>
        /// Activer un pack de désactivation.
        /// </summary>
        public void ActivateDeactivationPack(Guid request)
        {
            // A Guid argument cannot be null, so the only early exit is the inactive context.
            if (!_userContextSensitive.IsActive) return;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // The bare Guid is wrapped directly as Request<Guid>, unlike the CanReset and Copy
            // operations, which wrap their Guid inside a DataContractBase.
            ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ActivateDeactivationPack, new Request<Guid> { DataContract = request }, false);
        }

        /// <summary>
        /// Créer des dispositifs inventaire.
        /// </summary>
        public String[] BatchCreateInventoryDevices(BatchCreateInventoryDeviceDataContract request)
        {
            // Returns null without calling the service when the context is inactive, so callers
            // cannot tell this case from a service that returned a null array.
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // The response keeps the array inside its DataContract, which is read only after the
            // second context check.
            Response<String[]> response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.BatchCreateInventoryDevices, new Request<BatchCreateInventoryDeviceDataContract> { DataContract = request }, true);
            // The remote call has already run at this point, so when the context became inactive
            // during the call the server-side work stands but its result is dropped and null is
            // returned.
            if (!_userContextSensitive.IsActive) return null;
            // The array is returned exactly as received, so callers get no empty-array substitute.
            return response.DataContract;
        }

        /// <summary>
        /// Mettre à jour des produits sur un établissement par lots.
        /// </summary>
        public Int32 BatchUpdate(ProductBatchUpdateDataContract request)
        {
            // default(Int32) is 0, so an inactive context gives the same result as a service that
            // reports zero.
            if (!_userContextSensitive.IsActive) return default(Int32);
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // The Int32 comes back wrapped in Response<Int32> and is unwrapped only after the
            // second context check.
            Response<Int32> response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.BatchUpdate, new Request<ProductBatchUpdateDataContract> { DataContract = request }, true);
            // The call has already run, so when the context became inactive during it the returned
            // count is replaced by 0.
            if (!_userContextSensitive.IsActive) return default(Int32);
            return response.DataContract;
        }

        /// <summary>
        /// Chercher des produits sur un établissement par lots.
        /// </summary>
        public List<ProductBatchUpdateResultDataContract> BatchUpdateSearch(BatchUpdateSearchDataContract request)
        {
            // Null signals an inactive context here, the same way it does in the other
            // reference-returning operations.
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<List<ProductBatchUpdateResultDataContract>> response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.BatchUpdateSearch, new Request<BatchUpdateSearchDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            // The list instance from the response is handed to the caller as-is.
            return response.DataContract;
        }

        /// <summary>
        /// Calculer un prix.
        /// </summary>
        public PricingCalculationResultDataContract CalculatePricing(PricingCalculationDataContract request)
        {
            // Same gate and call order as the other value-returning operations; the three pricing
            // methods differ only in which proxy operation they call.
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // The request is wrapped without changes; the calculation itself happens in the remote
            // CalculatePricing operation.
            Response<PricingCalculationResultDataContract> response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.CalculatePricing, new Request<PricingCalculationDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Calculer un prix PMP.
        /// </summary>
        public PricingCalculationResultDataContract CalculatePricingRamqPmp(PricingCalculationDataContract request)
        {
            // Takes the same PricingCalculationDataContract as CalculatePricing and returns the
            // same result type, but calls CalculatePricingRamqPmp on the proxy.
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<PricingCalculationResultDataContract> response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.CalculatePricingRamqPmp, new Request<PricingCalculationDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Calculer un prix PPB.
        /// </summary>
        public PricingCalculationResultDataContract CalculatePricingRamqPpb(PricingCalculationDataContract request)
        {
            // Same contract as CalculatePricingRamqPmp, routed to CalculatePricingRamqPpb on the
            // proxy.
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<PricingCalculationResultDataContract> response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.CalculatePricingRamqPpb, new Request<PricingCalculationDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Vérifier s'il est possible de remettre la recette à la valeur d'usine.
        /// </summary>
        public Boolean CanResetToDefaultCompoundRecipe(Guid uniqueId)
        {
            // default(Boolean) is false, so an inactive context reads as the service saying the
            // reset is not possible.
            if (!_userContextSensitive.IsActive) return default(Boolean);
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // The id is carried in a new DataContractBase with only UniqueId set, because the
            // proxy operation takes Request<DataContractBase> and not a bare Guid.
            Response<Boolean> response = ServiceRepair<IPharmacyCdmService>.Execute(
                ref _client, _container, _client.CanResetToDefaultCompoundRecipe, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);
            if (!_userContextSensitive.IsActive) return default(Boolean);
            return response.DataContract;
        }

        /// <summary>
        /// Vérifier s'il est possible de remettre l'ingrédient de recette de composés à la valeur d'usine.
        /// </summary>
        public Boolean CanResetToDefaultCompoundRecipeIngredient(Guid uniqueId)
        {
            // Same Guid-in-DataContractBase wrapping and false-on-inactive result as
            // CanResetToDefaultCompoundRecipe, applied to a recipe ingredient.
            if (!_userContextSensitive.IsActive) return default(Boolean);
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<Boolean> response = ServiceRepair<IPharmacyCdmService>.Execute(
                ref _client, _container, _client.CanResetToDefaultCompoundRecipeIngredient, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);
            if (!_userContextSensitive.IsActive) return default(Boolean);
            return response.DataContract;
        }

        /// <summary>
        /// Faire une copie d'une recette de composé.
        /// </summary>
        public Guid CopyCompoundRecipe(Guid uniqueId)
        {
            // When the context is inactive the method returns the default Guid, and no copy is
            // requested.
            if (!_userContextSensitive.IsActive) return default(Guid);
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // The source recipe id goes out in a DataContractBase, and the service answers with
            // another DataContractBase.
            Response<DataContractBase> response = ServiceRepair<IPharmacyCdmService>.Execute(
                ref _client, _container, _client.CopyCompoundRecipe, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);
            if (!_userContextSensitive.IsActive) return default(Guid);
            // The Guid returned is the UniqueId of the DataContractBase in the response.
            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Créer un utilisateur d'application.
        /// </summary>
        public ApplicationUserCreationResultDataContract CreateApplicationUser(ApplicationUserDataContract request)
        {
            // Returns null when the context is inactive; otherwise the caller gets the service's
            // creation result object unchanged.
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<ApplicationUserCreationResultDataContract> response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.CreateApplicationUser, new Request<ApplicationUserDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Créer la disclaimer pour l'associer à l'utilisateur.
        /// </summary>
        public void CreateApplicationUserDisclaimer(ApplicationUserAcceptedDisclaimerDataContract request)
        {
            // Void operation, so an inactive context simply skips the call with no signal to the
            // caller.
            if (!_userContextSensitive.IsActive) return;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // As with the other void operation, the last argument is false and the result of
            // Execute is discarded.
            ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.CreateApplicationUserDisclaimer, new Request<ApplicationUserAcceptedDisclaimerDataContract> { DataContract = request }, false);
        }

        /// <summary>
        /// Créer un catalogue.
        /// </summary>
        public Guid CreateCatalog(CatalogDataContract request)
        {
            // Create operations that return an id share this shape: default Guid when the context
            // is inactive before or after the call, otherwise the UniqueId from the response.
            if (!_userContextSensitive.IsActive) return default(Guid);
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<DataContractBase> response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.CreateCatalog, new Request<CatalogDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return default(Guid);
            // Only the id survives; any other fields the service sets on the returned
            // DataContractBase are ignored.
            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Créer la recette de composés
        /// </summary>
        public Guid CreateCompoundRecipe(CompoundRecipeDataContract request)
        {
            // The whole recipe contract is sent in one Request, and only the UniqueId of the
            // returned DataContractBase is kept.
            if (!_userContextSensitive.IsActive) return default(Guid);
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<DataContractBase> response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.CreateCompoundRecipe, new Request<CompoundRecipeDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return default(Guid);
            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Créer un ingrédient pour les recettes de composé
        /// </summary>
        public Guid CreateCompoundRecipeIngredient(CompoundRecipeIngredientDataContract request)
        {
            // Same id-returning create shape as CreateCompoundRecipe, applied to an ingredient
            // contract.
            if (!_userContextSensitive.IsActive) return default(Guid);
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<DataContractBase> response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.CreateCompoundRecipeIngredient, new Request<CompoundRecipeIngredientDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return default(Guid);
            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Créer une configuration de paramètres de dispositif
        /// </summary>
        public Guid CreateConfiguration(ConfigurationDataContract request)
        {
            // Follows the id-returning create shape with a ConfigurationDataContract request.
            if (!_userContextSensitive.IsActive) return default(Guid);
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<DataContractBase> response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.CreateConfiguration, new Request<ConfigurationDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return default(Guid);
            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Créer des informations d'un appareil
        /// </summary>
        public Guid CreateDevice(DeviceDataContract request)
        {
            // Follows the id-returning create shape with a DeviceDataContract request.
            if (!_userContextSensitive.IsActive) return default(Guid);
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<DataContractBase> response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.CreateDevice, new Request<DeviceDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return default(Guid);
            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Créer une configuration d'un dispositif
        /// </summary>
        public Guid CreateDeviceConfiguration(DeviceConfigurationDataContract request)
        {
            // Follows the id-returning create shape with a DeviceConfigurationDataContract
            // request.
            if (!_userContextSensitive.IsActive) return default(Guid);
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<DataContractBase> response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.CreateDeviceConfiguration, new Request<DeviceConfigurationDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return default(Guid);
            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Créer un établissement
        /// </summary>
        public EstablishmentDataContract CreateEstablishment(EstablishmentDataContract request)
        {
            // Unlike the id-returning creates, this returns the full EstablishmentDataContract
            // from the response, or null when the context is inactive.
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<EstablishmentDataContract> response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.CreateEstablishment, new Request<EstablishmentDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Créer un établissement et une tierce partie
        /// </summary>
        public EstablishmentDataContract CreateEstablishmentAndThirdParty(EstablishmentDataContract request)
        {
            // Takes and returns the same EstablishmentDataContract type as CreateEstablishment but
            // calls CreateEstablishmentAndThirdParty on the proxy.
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<EstablishmentDataContract> response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.CreateEstablishmentAndThirdParty, new Request<EstablishmentDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return response.DataContract;
        }

        /// <summary>
        /// Créer une nouvelle configuration de fournisseur externe
        /// </summary>
        public Guid CreateExternalProviderConfiguration(ExternalProviderConfigurationDataContract request)
        {
            // Follows the id-returning create shape with an
            // ExternalProviderConfigurationDataContract request.
            if (!_userContextSensitive.IsActive) return default(Guid);
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<DataContractBase> response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.CreateExternalProviderConfiguration, new Request<ExternalProviderConfigurationDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return default(Guid);
            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Créer un professionnel de la santé
        /// </summary>
        public HealthProfessionalDataContract CreateHealthProfessional(HealthProfessionalDataContract request)
        {
            // Returns the HealthProfessionalDataContract the service sends back, not the request
            // object the caller passed in.
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<HealthProfessionalDataContract> response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.CreateHealthProfessional, new Request<HealthProfessionalDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            // When the context is still active after the call, the response contract goes to the
            // caller without further checks.
            return response.DataContract;
        }
    }
}
