/*
 * Forwards read requests for pharmacy reference data, such as special programs, suppliers,
 * tenants, third parties, packs and markups, to the IPharmacyCdmService client held in _client.
 * Every method follows the same sequence. It returns null (zero for ReadMarkup) if
 * _userContextSensitive is inactive. It then hands _client and _container to
 * ServiceRepair.AutoRepair, wraps its argument in a Request and passes it with the matching
 * operation to ServiceRepair.Execute. Finally it checks the user context again and returns the
 * reply's DataContract. All methods share _client, which both ServiceRepair calls receive by
 * reference, so any replacement made there is what later calls use.
 */
namespace Infrastructure.Proxy
{
  using Infrastructure.DataContract.CDM;
  using Infrastructure.DataContract.Common;
  using Infrastructure.DataContract.Message;
  using Infrastructure.Interface;
  using Unity;
  using System;
  using System.Collections.Generic;
  using Infrastructure.Common.Context;
  using Infrastructure.Common.Service;

  using DataContractBase = Infrastructure.DataContract.DataContractBase;
  public partial class PharmacyCdmServiceSimpleClient : IPharmacyCdmServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
  {
    /// <summary>
    /// Fetches special programs for the ids in the GuidListDataContract; the request object goes
    /// unchanged into the DataContract of a new Request.
    /// </summary>
    public SpecialProgramDataContract[] ReadListOfSpecialPrograms(GuidListDataContract request)
    {
      // Checking first means an inactive context triggers neither a repair of _client nor a remote
      // call.
      if (_userContextSensitive.IsActive == false)
      {
        return null;
      }

      // AutoRepair must run before Execute's arguments are evaluated: the method group
      // _client.ReadListOfSpecialPrograms on the next line binds to whatever instance _client
      // holds at that moment, so a delegate created before the repair would keep pointing at the
      // previous instance.
      ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
      // Execute receives _client by reference and the operation as a delegate; the trailing true
      // is passed identically by every method here.
      var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfSpecialPrograms, new Request<GuidListDataContract>() { DataContract = request }, true);

      // The context is read again after the reply: if it became inactive while the call ran, the
      // result is dropped and null returned, so data is not handed out once the context reads as
      // inactive.
      if (_userContextSensitive.IsActive == false)
      {
        return null;
      }

      // Only the DataContract payload of the reply reaches the caller.
      return result.DataContract;
    }

    /// <summary>
    /// Same guarded sequence, sending the id list to ReadListOfSuppliers; callers must be ready for
    /// null because of the context checks alone.
    /// </summary>
    public SupplierDataContract[] ReadListOfSuppliers(GuidListDataContract request)
    {
      if (_userContextSensitive.IsActive == false)
      {
        return null;
      }

      ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
      var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfSuppliers, new Request<GuidListDataContract>() { DataContract = request }, true);

      if (_userContextSensitive.IsActive == false)
      {
        return null;
      }

      return result.DataContract;
    }

    /// <summary>
    /// Same sequence for tenant third-party configurations, with the GuidListDataContract passed
    /// through as is.
    /// </summary>
    public TenantThirdPartyConfigurationDataContract[] ReadListOfTenantThirdPartyConfigurations(GuidListDataContract request)
    {
      if (_userContextSensitive.IsActive == false)
      {
        return null;
      }

      ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
      var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfTenantThirdPartyConfigurations, new Request<GuidListDataContract>() { DataContract = request }, true);

      if (_userContextSensitive.IsActive == false)
      {
        return null;
      }

      return result.DataContract;
    }

    /// <summary>
    /// Same sequence for tenant types; nothing here validates or filters the id list before sending
    /// it.
    /// </summary>
    public TenantTypeDataContract[] ReadListOfTenantTypes(GuidListDataContract request)
    {
      if (_userContextSensitive.IsActive == false)
      {
        return null;
      }

      ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
      var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfTenantTypes, new Request<GuidListDataContract>() { DataContract = request }, true);

      if (_userContextSensitive.IsActive == false)
      {
        return null;
      }

      return result.DataContract;
    }

    /// <summary>
    /// Same sequence for tenants; a null result can come from either context check.
    /// </summary>
    public TenantDataContract[] ReadListOfTenants(GuidListDataContract request)
    {
      if (_userContextSensitive.IsActive == false)
      {
        return null;
      }

      ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
      var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfTenants, new Request<GuidListDataContract>() { DataContract = request }, true);

      if (_userContextSensitive.IsActive == false)
      {
        return null;
      }

      return result.DataContract;
    }

    /// <summary>
    /// Same sequence for third parties, using _client.ReadListOfThirdParties as the delegate handed
    /// to Execute.
    /// </summary>
    public ThirdPartyDataContract[] ReadListOfThirdParties(GuidListDataContract request)
    {
      if (_userContextSensitive.IsActive == false)
      {
        return null;
      }

      ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
      var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfThirdParties, new Request<GuidListDataContract>() { DataContract = request }, true);

      if (_userContextSensitive.IsActive == false)
      {
        return null;
      }

      return result.DataContract;
    }

    /// <summary>
    /// Same sequence for third-party special considerations, keyed by the ids in the
    /// GuidListDataContract.
    /// </summary>
    public ThirdPartySpecialConsiderationDataContract[] ReadListOfThirdPartySpecialConsiderations(GuidListDataContract request)
    {
      if (_userContextSensitive.IsActive == false)
      {
        return null;
      }

      ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
      var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfThirdPartySpecialConsiderations, new Request<GuidListDataContract>() { DataContract = request }, true);

      if (_userContextSensitive.IsActive == false)
      {
        return null;
      }

      return result.DataContract;
    }

    /// <summary>
    /// Same sequence for third-party suppliers; the id list is forwarded unchanged.
    /// </summary>
    public ThirdPartySupplierDataContract[] ReadListOfThirdPartySuppliers(GuidListDataContract request)
    {
      if (_userContextSensitive.IsActive == false)
      {
        return null;
      }

      ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
      var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfThirdPartySuppliers, new Request<GuidListDataContract>() { DataContract = request }, true);

      if (_userContextSensitive.IsActive == false)
      {
        return null;
      }

      return result.DataContract;
    }

    /// <summary>
    /// Same sequence for warning codes.
    /// </summary>
    public WarningCodeDataContract[] ReadListOfWarningCodes(GuidListDataContract request)
    {
      if (_userContextSensitive.IsActive == false)
      {
        return null;
      }

      ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
      var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfWarningCodes, new Request<GuidListDataContract>() { DataContract = request }, true);

      if (_userContextSensitive.IsActive == false)
      {
        return null;
      }

      return result.DataContract;
    }

    /// <summary>
    /// Same sequence for workstations, the last of the list reads keyed by a GuidListDataContract.
    /// </summary>
    public WorkStationDataContract[] ReadListOfWorkStations(GuidListDataContract request)
    {
      if (_userContextSensitive.IsActive == false)
      {
        return null;
      }

      ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
      var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListOfWorkStations, new Request<GuidListDataContract>() { DataContract = request }, true);

      if (_userContextSensitive.IsActive == false)
      {
        return null;
      }

      return result.DataContract;
    }

    /// <summary>
    /// Looks up printing templates by name: the string array itself becomes the payload of a
    /// Request&lt;String[]&gt;, not a GuidListDataContract.
    /// </summary>
    public PrintingTemplateDataContract[] ReadListPrintingTemplateByName(String[] request)
    {
      if (_userContextSensitive.IsActive == false)
      {
        return null;
      }

      ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
      var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadListPrintingTemplateByName, new Request<String[]>() { DataContract = request }, true);

      if (_userContextSensitive.IsActive == false)
      {
        return null;
      }

      return result.DataContract;
    }

    /// <summary>
    /// Returns a List rather than an array; an inactive context yields null, not an empty list.
    /// </summary>
    public List<LoginAttemptDataContract> ReadLoginAttempts(ReadLoginAttemptsDataContract request)
    {
      if (_userContextSensitive.IsActive == false)
      {
        return null;
      }

      ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
      var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadLoginAttempts, new Request<ReadLoginAttemptsDataContract>() { DataContract = request }, true);

      if (_userContextSensitive.IsActive == false)
      {
        return null;
      }

      return result.DataContract;
    }

    /// <summary>
    /// Returns a single LoginInformationDataContract built remotely from the
    /// ReadLoginInformationDataContract criteria.
    /// </summary>
    public LoginInformationDataContract ReadLoginInformation(ReadLoginInformationDataContract request)
    {
      if (_userContextSensitive.IsActive == false)
      {
        return null;
      }

      ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
      var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadLoginInformation, new Request<ReadLoginInformationDataContract>() { DataContract = request }, true);

      if (_userContextSensitive.IsActive == false)
      {
        return null;
      }

      return result.DataContract;
    }

    /// <summary>
    /// Reads one manufacturer by id.
    /// </summary>
    public ManufacturerDataContract ReadManufacturer(Guid uniqueId)
    {
      if (_userContextSensitive.IsActive == false)
      {
        return null;
      }

      ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
      // The Guid is wrapped in a new DataContractBase (the alias declared above) with only
      // UniqueId set, because the remote operation takes a Request<DataContractBase>.
      var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadManufacturer, new Request<DataContractBase>() { DataContract = new DataContractBase() { UniqueId = uniqueId } }, true);

      if (_userContextSensitive.IsActive == false)
      {
        return null;
      }

      return result.DataContract;
    }

    /// <summary>
    /// The code string is sent as the payload of a Request&lt;String&gt; without trimming or
    /// checks.
    /// </summary>
    public ManufacturerDataContract ReadManufacturerByCode(String request)
    {
      if (_userContextSensitive.IsActive == false)
      {
        return null;
      }

      ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
      var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadManufacturerByCode, new Request<String>() { DataContract = request }, true);

      if (_userContextSensitive.IsActive == false)
      {
        return null;
      }

      return result.DataContract;
    }

    /// <summary>
    /// Takes a raw Guid array, sent as a Request&lt;Guid[]&gt;, unlike the list reads above that
    /// use a GuidListDataContract.
    /// </summary>
    public SpecialConsiderationDataContract[] ReadManySpecialConsiderations(Guid[] request)
    {
      if (_userContextSensitive.IsActive == false)
      {
        return null;
      }

      ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
      var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadManySpecialConsiderations, new Request<Guid[]>() { DataContract = request }, true);

      if (_userContextSensitive.IsActive == false)
      {
        return null;
      }

      return result.DataContract;
    }

    /// <summary>
    /// The return type is decimal, so both context checks return 0 instead of null. For example, a
    /// caller that receives 0 cannot tell an inactive context from a markup that is really zero.
    /// </summary>
    public decimal ReadMarkup(ReadMarkupDataContract request)
    {
      if (_userContextSensitive.IsActive == false)
      {
        return 0;
      }

      ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
      // The ReadMarkupDataContract is forwarded unchanged; result.DataContract is returned as the
      // decimal markup.
      var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadMarkup, new Request<ReadMarkupDataContract>() { DataContract = request }, true);

      if (_userContextSensitive.IsActive == false)
      {
        return 0;
      }

      return result.DataContract;
    }

    /// <summary>
    /// Reads one medical condition, wrapping the id in a DataContractBase exactly as
    /// ReadManufacturer does.
    /// </summary>
    public MedicalConditionDataContract ReadMedicalCondition(Guid uniqueId)
    {
      if (_userContextSensitive.IsActive == false)
      {
        return null;
      }

      ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
      var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadMedicalCondition, new Request<DataContractBase>() { DataContract = new DataContractBase() { UniqueId = uniqueId } }, true);

      if (_userContextSensitive.IsActive == false)
      {
        return null;
      }

      return result.DataContract;
    }

    /// <summary>
    /// Read negotiated markup configuration by patient account or tenant unique id.
    /// </summary>
    /// <param name="request">Patient account or tenant unique id.</param>
    /// <returns>List with negotiated markup configuration.</returns>
    public IEnumerable<NegotiatedMarkupDataContract> ReadNegotiatedMarkup(Guid request)
    {
      if (_userContextSensitive.IsActive == false)
      {
        return null;
      }

      ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
      // Unlike ReadPack and ReadManufacturer, the Guid itself is the payload of a Request<Guid>
      // rather than being wrapped in a DataContractBase.
      var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadNegotiatedMarkup, new Request<Guid>() { DataContract = request }, true);

      if (_userContextSensitive.IsActive == false)
      {
        return null;
      }

      // The reply's DataContract is returned as the IEnumerable; an inactive context gives null,
      // not an empty sequence.
      return result.DataContract;
    }

    /// <summary>
    /// Reads one pack by id; the id travels as the UniqueId of a fresh DataContractBase.
    /// </summary>
    public PackDataContract ReadPack(Guid uniqueId)
    {
      if (_userContextSensitive.IsActive == false)
      {
        return null;
      }

      ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
      var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadPack, new Request<DataContractBase>() { DataContract = new DataContractBase() { UniqueId = uniqueId } }, true);

      if (_userContextSensitive.IsActive == false)
      {
        return null;
      }

      return result.DataContract;
    }

    /// <summary>
    /// Sends the criteria object unchanged and returns the matching packs as an array.
    /// </summary>
    public PackDataContract[] ReadPackByCriteria(ReadPackByCriteriaDataContract request)
    {
      if (_userContextSensitive.IsActive == false)
      {
        return null;
      }

      ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
      var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadPackByCriteria, new Request<ReadPackByCriteriaDataContract>() { DataContract = request }, true);

      if (_userContextSensitive.IsActive == false)
      {
        return null;
      }

      return result.DataContract;
    }

    /// <summary>
    /// The pack id is sent as a bare Request&lt;Guid&gt;; this method makes no local choice of a
    /// default, so the remote reply is returned exactly as received.
    /// </summary>
    public PackConfigurationDataContract ReadPackConfigurationByPackUniqueIdOrDefault(Guid request)
    {
      if (_userContextSensitive.IsActive == false)
      {
        return null;
      }

      ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
      var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadPackConfigurationByPackUniqueIdOrDefault, new Request<Guid>() { DataContract = request }, true);

      if (_userContextSensitive.IsActive == false)
      {
        return null;
      }

      return result.DataContract;
    }

    /// <summary>
    /// Fetches pack coverages for the ReadPackCoveragesDataContract criteria, following the same
    /// before-and-after context checks as every other method here.
    /// </summary>
    public PackCoverageDataContract[] ReadPackCoverages(ReadPackCoveragesDataContract request)
    {
      if (_userContextSensitive.IsActive == false)
      {
        return null;
      }

      ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
      var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadPackCoverages, new Request<ReadPackCoveragesDataContract>() { DataContract = request }, true);

      if (_userContextSensitive.IsActive == false)
      {
        return null;
      }

      return result.DataContract;
    }
  }
}
