/*
 * Sends update requests for inventory, favourite flags, lab tests, packs, prices, products, report
 * templates and tenant settings to an IPharmacyCdmService proxy held in the shared _client field.
 * Each update method first checks _userContextSensitive.IsActive, then runs
 * ServiceRepair.AutoRepair on _client and _container, then wraps its argument in a Request and
 * hands it with the matching proxy method to ServiceRepair.Execute. The Guid-returning methods
 * read UniqueId from the response and check IsActive both before and after the call.
 * ResetUserContext closes an opened proxy and builds a new one through InitializeClient, so later
 * update calls go through the new client.
 */
using System;
using System.ServiceModel;
using Infrastructure.Common.Context;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Infrastructure.Interface;

namespace Infrastructure.Proxy
{
public partial class PharmacyCdmServiceSimpleClient : IPharmacyCdmServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
{
  /// <summary>
  /// Sends the whole array in one request; the response carries an EmptyDataContract, so nothing is
  /// read back and the method returns void.
  /// </summary>
  public void UpdateInventory(UpdateInventoryDataContract[] request)
  {
    // An inactive user context turns the call into a silent no-op: no repair, no request and no
    // exception.
    if (!_userContextSensitive.IsActive)
      return;

    // ReSharper disable RedundantTypeArgumentsOfMethod
    ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
    // AutoRepair must run first because the method group _client.UpdateInventory becomes a
    // delegate bound to whatever instance _client holds at this point; both calls take _client by
    // ref, so either may leave a different instance in the field. The final argument is false here
    // and in UpdateIsFavorite, while every Guid-returning method passes true.
    ServiceRepair<IPharmacyCdmService>.Execute<Request<UpdateInventoryDataContract[]>, Response<EmptyDataContract>>(ref _client, _container, _client.UpdateInventory, new Request<UpdateInventoryDataContract[]> { DataContract = request }, false);
    // ReSharper restore RedundantTypeArgumentsOfMethod
  }
  /// <summary>
  /// Same shape as UpdateInventory but for a single favourite-flag contract; the empty response
  /// body is ignored.
  /// </summary>
  public void UpdateIsFavorite(UpdateInventoryIsFavoriteDataContract request)
  {
    if (!_userContextSensitive.IsActive)
      return;

    // ReSharper disable RedundantTypeArgumentsOfMethod
    ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
    ServiceRepair<IPharmacyCdmService>.Execute<Request<UpdateInventoryIsFavoriteDataContract>, Response<EmptyDataContract>>(ref _client, _container, _client.UpdateIsFavorite, new Request<UpdateInventoryIsFavoriteDataContract> { DataContract = request }, false);
    // ReSharper restore RedundantTypeArgumentsOfMethod
  }
  /// <summary>
  /// Returns the UniqueId the service reports for the saved lab test, or Guid.Empty when the user
  /// context is inactive before or after the call.
  /// </summary>
  public Guid UpdateLabTest(LabTestDataContract request)
  {
    // Guid.Empty marks that no result was used, so a service reply whose UniqueId is itself
    // Guid.Empty looks the same to the caller.
    if (!_userContextSensitive.IsActive)
      return Guid.Empty;

    // ReSharper disable RedundantTypeArgumentsOfMethod
    ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
    // The response is typed as Response<DataContractBase>, so only base members such as UniqueId
    // are read from whatever concrete contract the service fills in.
    var response = ServiceRepair<IPharmacyCdmService>.Execute<Request<LabTestDataContract>, Response<DataContractBase>>(ref _client, _container, _client.UpdateLabTest, new Request<LabTestDataContract> { DataContract = request }, true);
    // ReSharper restore RedundantTypeArgumentsOfMethod
    if (!_userContextSensitive.IsActive)
      return Guid.Empty;

    // The context is checked a second time before this line because it may have become inactive
    // while the remote call ran; the response is then dropped and Guid.Empty returned instead.
    return response.DataContract.UniqueId;
  }
  /// <summary>
  /// Same two-check pattern as UpdateLabTest, applied to a lab test definition.
  /// </summary>
  public Guid UpdateLabTestDefinition(LabTestDefinitionDataContract request)
  {
    if (!_userContextSensitive.IsActive)
      return Guid.Empty;

    // ReSharper disable RedundantTypeArgumentsOfMethod
    ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
    var response = ServiceRepair<IPharmacyCdmService>.Execute<Request<LabTestDefinitionDataContract>, Response<DataContractBase>>(ref _client, _container, _client.UpdateLabTestDefinition, new Request<LabTestDefinitionDataContract> { DataContract = request }, true);
    // ReSharper restore RedundantTypeArgumentsOfMethod
    if (!_userContextSensitive.IsActive)
      return Guid.Empty;

    return response.DataContract.UniqueId;
  }
  /// <summary>
  /// Saves a pack and returns its UniqueId from the response, or Guid.Empty when inactive.
  /// </summary>
  public Guid UpdatePack(PackDataContract request)
  {
    if (!_userContextSensitive.IsActive)
      return Guid.Empty;

    // ReSharper disable RedundantTypeArgumentsOfMethod
    ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
    // The Request wrapper is built inline with only DataContract set; no other Request members are
    // filled by this client.
    var response = ServiceRepair<IPharmacyCdmService>.Execute<Request<PackDataContract>, Response<DataContractBase>>(ref _client, _container, _client.UpdatePack, new Request<PackDataContract> { DataContract = request }, true);
    // ReSharper restore RedundantTypeArgumentsOfMethod
    if (!_userContextSensitive.IsActive)
      return Guid.Empty;

    return response.DataContract.UniqueId;
  }
  /// <summary>
  /// Pack configuration update; identical flow to UpdatePack, differing only in contract type and
  /// proxy method.
  /// </summary>
  public Guid UpdatePackConfiguration(PackConfigurationDataContract request)
  {
    if (!_userContextSensitive.IsActive)
      return Guid.Empty;

    // ReSharper disable RedundantTypeArgumentsOfMethod
    ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
    var response = ServiceRepair<IPharmacyCdmService>.Execute<Request<PackConfigurationDataContract>, Response<DataContractBase>>(ref _client, _container, _client.UpdatePackConfiguration, new Request<PackConfigurationDataContract> { DataContract = request }, true);
    // ReSharper restore RedundantTypeArgumentsOfMethod
    if (!_userContextSensitive.IsActive)
      return Guid.Empty;

    return response.DataContract.UniqueId;
  }
  /// <summary>
  /// Pack size update; returns the UniqueId taken from the DataContractBase in the response.
  /// </summary>
  public Guid UpdatePackSize(PackSizeDataContract request)
  {
    if (!_userContextSensitive.IsActive)
      return Guid.Empty;

    // ReSharper disable RedundantTypeArgumentsOfMethod
    ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
    var response = ServiceRepair<IPharmacyCdmService>.Execute<Request<PackSizeDataContract>, Response<DataContractBase>>(ref _client, _container, _client.UpdatePackSize, new Request<PackSizeDataContract> { DataContract = request }, true);
    // ReSharper restore RedundantTypeArgumentsOfMethod
    if (!_userContextSensitive.IsActive)
      return Guid.Empty;

    return response.DataContract.UniqueId;
  }
  /// <summary>
  /// Price update; an inactive context at either check yields Guid.Empty even if the service call
  /// succeeded.
  /// </summary>
  public Guid UpdatePrice(PriceDataContract request)
  {
    if (!_userContextSensitive.IsActive)
      return Guid.Empty;

    // ReSharper disable RedundantTypeArgumentsOfMethod
    ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
    var response = ServiceRepair<IPharmacyCdmService>.Execute<Request<PriceDataContract>, Response<DataContractBase>>(ref _client, _container, _client.UpdatePrice, new Request<PriceDataContract> { DataContract = request }, true);
    // ReSharper restore RedundantTypeArgumentsOfMethod
    if (!_userContextSensitive.IsActive)
      return Guid.Empty;

    return response.DataContract.UniqueId;
  }
  /// <summary>
  /// Product update; the Guid returned is whatever UniqueId the service places in the response, not
  /// one generated here.
  /// </summary>
  public Guid UpdateProduct(ProductDataContract request)
  {
    if (!_userContextSensitive.IsActive)
      return Guid.Empty;

    // ReSharper disable RedundantTypeArgumentsOfMethod
    ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
    var response = ServiceRepair<IPharmacyCdmService>.Execute<Request<ProductDataContract>, Response<DataContractBase>>(ref _client, _container, _client.UpdateProduct, new Request<ProductDataContract> { DataContract = request }, true);
    // ReSharper restore RedundantTypeArgumentsOfMethod
    if (!_userContextSensitive.IsActive)
      return Guid.Empty;

    return response.DataContract.UniqueId;
  }
  /// <summary>
  /// Product category update, following the same repair, execute and re-check sequence.
  /// </summary>
  public Guid UpdateProductCategory(ProductCategoryDataContract request)
  {
    if (!_userContextSensitive.IsActive)
      return Guid.Empty;

    // ReSharper disable RedundantTypeArgumentsOfMethod
    ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
    var response = ServiceRepair<IPharmacyCdmService>.Execute<Request<ProductCategoryDataContract>, Response<DataContractBase>>(ref _client, _container, _client.UpdateProductCategory, new Request<ProductCategoryDataContract> { DataContract = request }, true);
    // ReSharper restore RedundantTypeArgumentsOfMethod
    if (!_userContextSensitive.IsActive)
      return Guid.Empty;

    return response.DataContract.UniqueId;
  }
  /// <summary>
  /// Product configuration update; result handling matches UpdateProduct.
  /// </summary>
  public Guid UpdateProductConfiguration(ProductConfigurationDataContract request)
  {
    if (!_userContextSensitive.IsActive)
      return Guid.Empty;

    // ReSharper disable RedundantTypeArgumentsOfMethod
    ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
    var response = ServiceRepair<IPharmacyCdmService>.Execute<Request<ProductConfigurationDataContract>, Response<DataContractBase>>(ref _client, _container, _client.UpdateProductConfiguration, new Request<ProductConfigurationDataContract> { DataContract = request }, true);
    // ReSharper restore RedundantTypeArgumentsOfMethod
    if (!_userContextSensitive.IsActive)
      return Guid.Empty;

    return response.DataContract.UniqueId;
  }
  /// <summary>
  /// Product identifier update; returns the response UniqueId or Guid.Empty.
  /// </summary>
  public Guid UpdateProductIdentifier(ProductIdentifierDataContract request)
  {
    if (!_userContextSensitive.IsActive)
      return Guid.Empty;

    // ReSharper disable RedundantTypeArgumentsOfMethod
    ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
    var response = ServiceRepair<IPharmacyCdmService>.Execute<Request<ProductIdentifierDataContract>, Response<DataContractBase>>(ref _client, _container, _client.UpdateProductIdentifier, new Request<ProductIdentifierDataContract> { DataContract = request }, true);
    // ReSharper restore RedundantTypeArgumentsOfMethod
    if (!_userContextSensitive.IsActive)
      return Guid.Empty;

    return response.DataContract.UniqueId;
  }
  /// <summary>
  /// Report template update; same flow as the other Guid-returning methods.
  /// </summary>
  public Guid UpdateReportTemplate(ReportTemplateDataContract request)
  {
    if (!_userContextSensitive.IsActive)
      return Guid.Empty;

    // ReSharper disable RedundantTypeArgumentsOfMethod
    ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
    var response = ServiceRepair<IPharmacyCdmService>.Execute<Request<ReportTemplateDataContract>, Response<DataContractBase>>(ref _client, _container, _client.UpdateReportTemplate, new Request<ReportTemplateDataContract> { DataContract = request }, true);
    // ReSharper restore RedundantTypeArgumentsOfMethod
    if (!_userContextSensitive.IsActive)
      return Guid.Empty;

    return response.DataContract.UniqueId;
  }
  /// <summary>
  /// Tenant module update; the proxy call and contract type are the only differences from its
  /// neighbours.
  /// </summary>
  public Guid UpdateTenantModule(TenantModuleDataContract request)
  {
    if (!_userContextSensitive.IsActive)
      return Guid.Empty;

    // ReSharper disable RedundantTypeArgumentsOfMethod
    ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
    var response = ServiceRepair<IPharmacyCdmService>.Execute<Request<TenantModuleDataContract>, Response<DataContractBase>>(ref _client, _container, _client.UpdateTenantModule, new Request<TenantModuleDataContract> { DataContract = request }, true);
    // ReSharper restore RedundantTypeArgumentsOfMethod
    if (!_userContextSensitive.IsActive)
      return Guid.Empty;

    return response.DataContract.UniqueId;
  }
  /// <summary>
  /// Tenant third-party configuration update; like every Guid-returning method here it passes true
  /// as the final Execute argument.
  /// </summary>
  public Guid UpdateTenantThirdPartyConfiguration(TenantThirdPartyConfigurationDataContract request)
  {
    if (!_userContextSensitive.IsActive)
      return Guid.Empty;

    // ReSharper disable RedundantTypeArgumentsOfMethod
    ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
    var response = ServiceRepair<IPharmacyCdmService>.Execute<Request<TenantThirdPartyConfigurationDataContract>, Response<DataContractBase>>(ref _client, _container, _client.UpdateTenantThirdPartyConfiguration, new Request<TenantThirdPartyConfigurationDataContract> { DataContract = request }, true);
    // ReSharper restore RedundantTypeArgumentsOfMethod
    if (!_userContextSensitive.IsActive)
      return Guid.Empty;

    return response.DataContract.UniqueId;
  }

  /// <summary>
  /// Part of ISimpleClientUpdatableUserContext; replaces an opened proxy with a new one built by
  /// InitializeClient.
  /// </summary>
  public void ResetUserContext()
  {
    // The cast is needed because _client is typed as the service contract; a null client or one in
    // any state other than Opened (Created, Opening, Faulted, Closing, Closed) is left as it is.
    if (_client != null && ((ICommunicationObject)_client).State == CommunicationState.Opened)
    {
      ((ICommunicationObject)_client).Close();
      // Runs only after Close returns, so if Close throws, _client keeps the old instance and no
      // new client is built.
      InitializeClient();
    }
  }
}
}
