/*
 * Forwards create and create-or-update requests for pharmacy records to a remote service through
 * the shared _client field, with each method wrapping its argument in a Request and returning
 * either the service-assigned UniqueId, the returned contract, or nothing. Every method follows
 * the same order: check _userContextSensitive.IsActive, call ServiceRepair.AutoRepair on _client
 * and _container, run ServiceRepair.Execute with a delegate to the matching service operation,
 * then, when a value is returned, re-check IsActive before reading the response. _client is passed
 * by ref to both helpers, so either may replace the field that every method of this class shares.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Infrastructure.Common.Context;
using Infrastructure.Interface;
using Unity;
using System;
using Infrastructure.Common.Service;

namespace Infrastructure.Proxy
{
    public partial class PharmacyCdmServiceSimpleClient : IPharmacyCdmServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        /// <summary>
        /// Sends a health professional license to the service and returns the UniqueId from the
        /// DataContractBase in the response.
        /// </summary>
        public Guid CreateHealthProfessionalLicense(HealthProfessionalLicenseDataContract request)
        {
            // Checked before any remote work, so an inactive context returns the default Guid with
            // no repair attempt and no service call.
            if ( ! _userContextSensitive.IsActive )
				return default(Guid);
			
			// AutoRepair receives _client by ref and may assign a new instance to the field. It
			// has to run first because the delegate passed to Execute below is bound to whatever
			// instance _client holds when that argument is evaluated.
			ServiceRepair< IPharmacyCdmService >.AutoRepair(ref _client, _container);
			
			// The two type arguments fix the request envelope and the expected response type. The
			// method group _client.CreateHealthProfessionalLicense becomes a delegate on the
			// current client, and the caller's contract is placed in Request.DataContract. The
			// final argument is true here and in every method that reads the response, and false
			// only in the two methods that discard it.
			Response<DataContractBase> response = ServiceRepair< IPharmacyCdmService >.Execute<Request<HealthProfessionalLicenseDataContract>,Response<DataContractBase>>( ref _client,
				_container, 
				_client.CreateHealthProfessionalLicense,
				new Request<HealthProfessionalLicenseDataContract> {
					DataContract = request
				}, true );
			// Checked again after the call returns: if the context went inactive while the request
			// was in flight, the response is ignored and the default Guid is returned instead of
			// the id.
			if ( ! _userContextSensitive.IsActive )
				return default(Guid);
			
			// Nothing checks for null on this line, so it assumes Execute returned a response with
			// DataContract set.
			return response.DataContract.UniqueId;

        }

        /// <summary>
        /// Unlike the Guid-returning methods, this one types the response as
        /// Response&lt;HealthProfessionalThirdPartyDataContract&gt; and hands back the whole
        /// contract the service returned.
        /// </summary>
        public HealthProfessionalThirdPartyDataContract CreateHealthProfessionalThirdParty(HealthProfessionalThirdPartyDataContract request)
        {
            // An inactive context yields the default value of the contract type, and no request is
            // sent.
            if ( ! _userContextSensitive.IsActive )
				return default(HealthProfessionalThirdPartyDataContract);
			
			ServiceRepair< IPharmacyCdmService >.AutoRepair(ref _client, _container);
			
			// The response type matches the request type here, so the caller gets the service's
			// version of the third-party record rather than just its id.
			Response<HealthProfessionalThirdPartyDataContract> response = ServiceRepair< IPharmacyCdmService >.Execute<Request<HealthProfessionalThirdPartyDataContract>,Response<HealthProfessionalThirdPartyDataContract>>( ref _client,
				_container, 
				_client.CreateHealthProfessionalThirdParty,
				new Request<HealthProfessionalThirdPartyDataContract> {
					DataContract = request
				}, true );
			// Applying the same post-call check means a response that arrives after the context is
			// deactivated is never passed to the caller.
			if ( ! _userContextSensitive.IsActive )
				return default(HealthProfessionalThirdPartyDataContract);
			
			// Returns the service's contract object as received.
			return response.DataContract;

        }

        /// <summary>
        /// Void operation: the response is typed Response&lt;EmptyDataContract&gt; and never read,
        /// so the caller gets no id and no confirmation value.
        /// </summary>
        public void CreateInventory(InventoryDataContract request)
        {
            // An inactive context makes the call a silent no-op.
            if ( ! _userContextSensitive.IsActive )
				return;
			
			ServiceRepair< IPharmacyCdmService >.AutoRepair(ref _client, _container);
			
			// The flag is false, and there is no second IsActive check after this call because
			// there is no result to suppress.
			ServiceRepair< IPharmacyCdmService >.Execute<Request<InventoryDataContract>,Response<EmptyDataContract>>( ref _client,
				_container, 
				_client.CreateInventory,
				new Request<InventoryDataContract> {
					DataContract = request
				}, false );
        }

        /// <summary>
        /// Creates a lab test and returns its UniqueId, following the same guard, repair, execute
        /// and re-check sequence as CreateHealthProfessionalLicense.
        /// </summary>
        public Guid CreateLabTest(LabTestDataContract request)
        {
            if ( ! _userContextSensitive.IsActive )
				return default(Guid);
			
			ServiceRepair< IPharmacyCdmService >.AutoRepair(ref _client, _container);
			
			Response<DataContractBase> response = ServiceRepair< IPharmacyCdmService >.Execute<Request<LabTestDataContract>,Response<DataContractBase>>( ref _client,
				_container, 
				_client.CreateLabTest,
				new Request<LabTestDataContract> {
					DataContract = request
				}, true );
			if ( ! _userContextSensitive.IsActive )
				return default(Guid);
			
			return response.DataContract.UniqueId;

        }

        /// <summary>
        /// Creates a lab test definition and returns the id from the response.
        /// </summary>
        public Guid CreateLabTestDefinition(LabTestDefinitionDataContract request)
        {
            if ( ! _userContextSensitive.IsActive )
				return default(Guid);
			
			ServiceRepair< IPharmacyCdmService >.AutoRepair(ref _client, _container);
			
			Response<DataContractBase> response = ServiceRepair< IPharmacyCdmService >.Execute<Request<LabTestDefinitionDataContract>,Response<DataContractBase>>( ref _client,
				_container, 
				_client.CreateLabTestDefinition,
				new Request<LabTestDefinitionDataContract> {
					DataContract = request
				}, true );
			if ( ! _userContextSensitive.IsActive )
				return default(Guid);
			
			return response.DataContract.UniqueId;

        }

        /// <summary>
        /// Sends a card contract to the service's CreateOrUpdateCompleteCard operation; this code
        /// does not decide between create and update, so the returned id comes from whatever the
        /// service does.
        /// </summary>
        public Guid CreateOrUpdateCompleteCard(CardDataContract request)
        {
            if ( ! _userContextSensitive.IsActive )
				return default(Guid);
			
			ServiceRepair< IPharmacyCdmService >.AutoRepair(ref _client, _container);
			
			Response<DataContractBase> response = ServiceRepair< IPharmacyCdmService >.Execute<Request<CardDataContract>,Response<DataContractBase>>( ref _client,
				_container, 
				_client.CreateOrUpdateCompleteCard,
				new Request<CardDataContract> {
					DataContract = request
				}, true );
			if ( ! _userContextSensitive.IsActive )
				return default(Guid);
			
			return response.DataContract.UniqueId;

        }

        /// <summary>
        /// Sends a compound recipe contract to the CreateOrUpdateCompoundRecipeAndIngredients
        /// operation and returns the id from the response.
        /// </summary>
        public Guid CreateOrUpdateCompoundRecipeAndIngredients(CompoundRecipeDataContract request)
        {
            if ( ! _userContextSensitive.IsActive )
				return default(Guid);
			
			ServiceRepair< IPharmacyCdmService >.AutoRepair(ref _client, _container);
			
			Response<DataContractBase> response = ServiceRepair< IPharmacyCdmService >.Execute<Request<CompoundRecipeDataContract>,Response<DataContractBase>>( ref _client,
				_container, 
				_client.CreateOrUpdateCompoundRecipeAndIngredients,
				new Request<CompoundRecipeDataContract> {
					DataContract = request
				}, true );
			if ( ! _userContextSensitive.IsActive )
				return default(Guid);
			
			return response.DataContract.UniqueId;

        }

        /// <summary>
        /// Void like CreateInventory: configurations are sent with the flag set to false and the
        /// EmptyDataContract response is dropped.
        /// </summary>
        public void CreateOrUpdateConfigurations(ConfigurationsDataContract request)
        {
            if ( ! _userContextSensitive.IsActive )
				return;
			
			ServiceRepair< IPharmacyCdmService >.AutoRepair(ref _client, _container);
			
			ServiceRepair< IPharmacyCdmService >.Execute<Request<ConfigurationsDataContract>,Response<EmptyDataContract>>( ref _client,
				_container, 
				_client.CreateOrUpdateConfigurations,
				new Request<ConfigurationsDataContract> {
					DataContract = request
				}, false );
        }

        /// <summary>
        /// Takes the same HealthProfessionalLicenseDataContract as CreateHealthProfessionalLicense
        /// but invokes a different service operation,
        /// CreateOrUpdateHealthProfessionalLicenseInSilentMode.
        /// </summary>
        public Guid CreateOrUpdateHealthProfessionalLicenseInSilentMode(HealthProfessionalLicenseDataContract request)
        {
            if ( ! _userContextSensitive.IsActive )
				return default(Guid);
			
			ServiceRepair< IPharmacyCdmService >.AutoRepair(ref _client, _container);
			
			// Only the delegate differs from CreateHealthProfessionalLicense. The request and
			// response types and the true flag are identical.
			Response<DataContractBase> response = ServiceRepair< IPharmacyCdmService >.Execute<Request<HealthProfessionalLicenseDataContract>,Response<DataContractBase>>( ref _client,
				_container, 
				_client.CreateOrUpdateHealthProfessionalLicenseInSilentMode,
				new Request<HealthProfessionalLicenseDataContract> {
					DataContract = request
				}, true );
			if ( ! _userContextSensitive.IsActive )
				return default(Guid);
			
			return response.DataContract.UniqueId;

        }

        /// <summary>
        /// Shares its argument type with CreateProductCategory but calls
        /// CreateOrUpdateInSilenceModeProductCategory on the service.
        /// </summary>
        public Guid CreateOrUpdateInSilenceModeProductCategory(ProductCategoryDataContract request)
        {
            if ( ! _userContextSensitive.IsActive )
				return default(Guid);
			
			ServiceRepair< IPharmacyCdmService >.AutoRepair(ref _client, _container);
			
			Response<DataContractBase> response = ServiceRepair< IPharmacyCdmService >.Execute<Request<ProductCategoryDataContract>,Response<DataContractBase>>( ref _client,
				_container, 
				_client.CreateOrUpdateInSilenceModeProductCategory,
				new Request<ProductCategoryDataContract> {
					DataContract = request
				}, true );
			if ( ! _userContextSensitive.IsActive )
				return default(Guid);
			
			return response.DataContract.UniqueId;

        }

        /// <summary>
        /// The request type, CreateOrUpdateInventoryByUpcDataContract, is specific to this
        /// operation. Unlike CreateInventory, this method reads a UniqueId back.
        /// </summary>
        public Guid CreateOrUpdateInventoryByUpc(CreateOrUpdateInventoryByUpcDataContract request)
        {
            if ( ! _userContextSensitive.IsActive )
				return default(Guid);
			
			ServiceRepair< IPharmacyCdmService >.AutoRepair(ref _client, _container);
			
			Response<DataContractBase> response = ServiceRepair< IPharmacyCdmService >.Execute<Request<CreateOrUpdateInventoryByUpcDataContract>,Response<DataContractBase>>( ref _client,
				_container, 
				_client.CreateOrUpdateInventoryByUpc,
				new Request<CreateOrUpdateInventoryByUpcDataContract> {
					DataContract = request
				}, true );
			if ( ! _userContextSensitive.IsActive )
				return default(Guid);
			
			return response.DataContract.UniqueId;

        }

        /// <summary>
        /// Creates a pack and returns its id.
        /// </summary>
        public Guid CreatePack(PackDataContract request)
        {
            if ( ! _userContextSensitive.IsActive )
				return default(Guid);
			
			ServiceRepair< IPharmacyCdmService >.AutoRepair(ref _client, _container);
			
			Response<DataContractBase> response = ServiceRepair< IPharmacyCdmService >.Execute<Request<PackDataContract>,Response<DataContractBase>>( ref _client,
				_container, 
				_client.CreatePack,
				new Request<PackDataContract> {
					DataContract = request
				}, true );
			if ( ! _userContextSensitive.IsActive )
				return default(Guid);
			
			return response.DataContract.UniqueId;

        }

        /// <summary>
        /// Creates a pack configuration and returns its id.
        /// </summary>
        public Guid CreatePackConfiguration(PackConfigurationDataContract request)
        {
            if ( ! _userContextSensitive.IsActive )
				return default(Guid);
			
			ServiceRepair< IPharmacyCdmService >.AutoRepair(ref _client, _container);
			
			Response<DataContractBase> response = ServiceRepair< IPharmacyCdmService >.Execute<Request<PackConfigurationDataContract>,Response<DataContractBase>>( ref _client,
				_container, 
				_client.CreatePackConfiguration,
				new Request<PackConfigurationDataContract> {
					DataContract = request
				}, true );
			if ( ! _userContextSensitive.IsActive )
				return default(Guid);
			
			return response.DataContract.UniqueId;

        }

        /// <summary>
        /// Creates a pack size and returns its id.
        /// </summary>
        public Guid CreatePackSize(PackSizeDataContract request)
        {
            if ( ! _userContextSensitive.IsActive )
				return default(Guid);
			
			ServiceRepair< IPharmacyCdmService >.AutoRepair(ref _client, _container);
			
			Response<DataContractBase> response = ServiceRepair< IPharmacyCdmService >.Execute<Request<PackSizeDataContract>,Response<DataContractBase>>( ref _client,
				_container, 
				_client.CreatePackSize,
				new Request<PackSizeDataContract> {
					DataContract = request
				}, true );
			if ( ! _userContextSensitive.IsActive )
				return default(Guid);
			
			return response.DataContract.UniqueId;

        }

        /// <summary>
        /// Creates third-party coverage for a pack. Compare CreateProductThirdPartyCoverage, which
        /// sends a different contract type to a different operation.
        /// </summary>
        public Guid CreatePackThirdPartyCoverage(PackThirdPartyCoverageDataContract request)
        {
            if ( ! _userContextSensitive.IsActive )
				return default(Guid);
			
			ServiceRepair< IPharmacyCdmService >.AutoRepair(ref _client, _container);
			
			Response<DataContractBase> response = ServiceRepair< IPharmacyCdmService >.Execute<Request<PackThirdPartyCoverageDataContract>,Response<DataContractBase>>( ref _client,
				_container, 
				_client.CreatePackThirdPartyCoverage,
				new Request<PackThirdPartyCoverageDataContract> {
					DataContract = request
				}, true );
			if ( ! _userContextSensitive.IsActive )
				return default(Guid);
			
			return response.DataContract.UniqueId;

        }

        /// <summary>
        /// Creates a price record and returns the id from the response.
        /// </summary>
        public Guid CreatePrice(PriceDataContract request)
        {
            if ( ! _userContextSensitive.IsActive )
				return default(Guid);
			
			ServiceRepair< IPharmacyCdmService >.AutoRepair(ref _client, _container);
			
			Response<DataContractBase> response = ServiceRepair< IPharmacyCdmService >.Execute<Request<PriceDataContract>,Response<DataContractBase>>( ref _client,
				_container, 
				_client.CreatePrice,
				new Request<PriceDataContract> {
					DataContract = request
				}, true );
			if ( ! _userContextSensitive.IsActive )
				return default(Guid);
			
			return response.DataContract.UniqueId;

        }

        /// <summary>
        /// Creates a product and returns its id. The related identifier, configuration and coverage
        /// records each go through their own method below.
        /// </summary>
        public Guid CreateProduct(ProductDataContract request)
        {
            if ( ! _userContextSensitive.IsActive )
				return default(Guid);
			
			ServiceRepair< IPharmacyCdmService >.AutoRepair(ref _client, _container);
			
			Response<DataContractBase> response = ServiceRepair< IPharmacyCdmService >.Execute<Request<ProductDataContract>,Response<DataContractBase>>( ref _client,
				_container, 
				_client.CreateProduct,
				new Request<ProductDataContract> {
					DataContract = request
				}, true );
			if ( ! _userContextSensitive.IsActive )
				return default(Guid);
			
			return response.DataContract.UniqueId;

        }

        /// <summary>
        /// Calls CreateProductCategory with the same contract type that
        /// CreateOrUpdateInSilenceModeProductCategory uses.
        /// </summary>
        public Guid CreateProductCategory(ProductCategoryDataContract request)
        {
            if ( ! _userContextSensitive.IsActive )
				return default(Guid);
			
			ServiceRepair< IPharmacyCdmService >.AutoRepair(ref _client, _container);
			
			Response<DataContractBase> response = ServiceRepair< IPharmacyCdmService >.Execute<Request<ProductCategoryDataContract>,Response<DataContractBase>>( ref _client,
				_container, 
				_client.CreateProductCategory,
				new Request<ProductCategoryDataContract> {
					DataContract = request
				}, true );
			if ( ! _userContextSensitive.IsActive )
				return default(Guid);
			
			return response.DataContract.UniqueId;

        }

        /// <summary>
        /// Creates a product configuration and returns its id.
        /// </summary>
        public Guid CreateProductConfiguration(ProductConfigurationDataContract request)
        {
            if ( ! _userContextSensitive.IsActive )
				return default(Guid);
			
			ServiceRepair< IPharmacyCdmService >.AutoRepair(ref _client, _container);
			
			Response<DataContractBase> response = ServiceRepair< IPharmacyCdmService >.Execute<Request<ProductConfigurationDataContract>,Response<DataContractBase>>( ref _client,
				_container, 
				_client.CreateProductConfiguration,
				new Request<ProductConfigurationDataContract> {
					DataContract = request
				}, true );
			if ( ! _userContextSensitive.IsActive )
				return default(Guid);
			
			return response.DataContract.UniqueId;

        }

        /// <summary>
        /// Creates a product identifier and returns its id.
        /// </summary>
        public Guid CreateProductIdentifier(ProductIdentifierDataContract request)
        {
            if ( ! _userContextSensitive.IsActive )
				return default(Guid);
			
			ServiceRepair< IPharmacyCdmService >.AutoRepair(ref _client, _container);
			
			Response<DataContractBase> response = ServiceRepair< IPharmacyCdmService >.Execute<Request<ProductIdentifierDataContract>,Response<DataContractBase>>( ref _client,
				_container, 
				_client.CreateProductIdentifier,
				new Request<ProductIdentifierDataContract> {
					DataContract = request
				}, true );
			if ( ! _userContextSensitive.IsActive )
				return default(Guid);
			
			return response.DataContract.UniqueId;

        }

        /// <summary>
        /// Creates third-party coverage for a product and returns its id.
        /// </summary>
        public Guid CreateProductThirdPartyCoverage(ProductThirdPartyCoverageDataContract request)
        {
            if ( ! _userContextSensitive.IsActive )
				return default(Guid);
			
			ServiceRepair< IPharmacyCdmService >.AutoRepair(ref _client, _container);
			
			Response<DataContractBase> response = ServiceRepair< IPharmacyCdmService >.Execute<Request<ProductThirdPartyCoverageDataContract>,Response<DataContractBase>>( ref _client,
				_container, 
				_client.CreateProductThirdPartyCoverage,
				new Request<ProductThirdPartyCoverageDataContract> {
					DataContract = request
				}, true );
			if ( ! _userContextSensitive.IsActive )
				return default(Guid);
			
			return response.DataContract.UniqueId;

        }

        /// <summary>
        /// Creates a report template and returns its id.
        /// </summary>
        public Guid CreateReportTemplate(ReportTemplateDataContract request)
        {
            if ( ! _userContextSensitive.IsActive )
				return default(Guid);
			
			ServiceRepair< IPharmacyCdmService >.AutoRepair(ref _client, _container);
			
			Response<DataContractBase> response = ServiceRepair< IPharmacyCdmService >.Execute<Request<ReportTemplateDataContract>,Response<DataContractBase>>( ref _client,
				_container, 
				_client.CreateReportTemplate,
				new Request<ReportTemplateDataContract> {
					DataContract = request
				}, true );
			if ( ! _userContextSensitive.IsActive )
				return default(Guid);
			
			return response.DataContract.UniqueId;

        }

        /// <summary>
        /// Creates a task progression and returns its id.
        /// </summary>
        public Guid CreateTaskProgression(TaskProgressionDataContract request)
        {
            if ( ! _userContextSensitive.IsActive )
				return default(Guid);
			
			ServiceRepair< IPharmacyCdmService >.AutoRepair(ref _client, _container);
			
			Response<DataContractBase> response = ServiceRepair< IPharmacyCdmService >.Execute<Request<TaskProgressionDataContract>,Response<DataContractBase>>( ref _client,
				_container, 
				_client.CreateTaskProgression,
				new Request<TaskProgressionDataContract> {
					DataContract = request
				}, true );
			if ( ! _userContextSensitive.IsActive )
				return default(Guid);
			
			return response.DataContract.UniqueId;

        }

        /// <summary>
        /// Sends a TaskProgressionDataDataContract, which is a different type from the
        /// TaskProgressionDataContract used by CreateTaskProgression, to its own service operation.
        /// </summary>
        public Guid CreateTaskProgressionData(TaskProgressionDataDataContract request)
        {
            if ( ! _userContextSensitive.IsActive )
				return default(Guid);
			
			ServiceRepair< IPharmacyCdmService >.AutoRepair(ref _client, _container);
			
			Response<DataContractBase> response = ServiceRepair< IPharmacyCdmService >.Execute<Request<TaskProgressionDataDataContract>,Response<DataContractBase>>( ref _client,
				_container, 
				_client.CreateTaskProgressionData,
				new Request<TaskProgressionDataDataContract> {
					DataContract = request
				}, true );
			// As in every Guid-returning method here, a deactivated context after the call returns
			// the default Guid, so callers cannot use the result to tell whether the service
			// actually ran.
			if ( ! _userContextSensitive.IsActive )
				return default(Guid);
			
			return response.DataContract.UniqueId;

        }
    }
}
