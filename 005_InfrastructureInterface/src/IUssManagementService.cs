/*
 * Declares create, read, update and delete operations for pharmacy groups and pharmacies. It also
 * declares lookups of pharmacies by system or identifier, of groups by service, of services, and
 * of external providers. Every member uses the Request and Response envelope, but the interface
 * has no ServiceContract, OperationContract or FaultContract attributes.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.USS;
using Infrastructure.DataContract.USS.Enum;
using System;

namespace Infrastructure.Interface
{
  public interface IUssManagementService
  {
    /// <summary>
    /// Create and update both take a full PharmacyGroupDataContract and return only a
    /// DataContractBase.
    /// </summary>
    Response<DataContractBase> CreatePharmacyGroup(Request<PharmacyGroupDataContract> group);

    Response<DataContractBase> UpdatePharmacyGroup(Request<PharmacyGroupDataContract> group);

    /// <summary>
    /// Delete and read identify the group with a bare DataContractBase rather than the full group
    /// contract.
    /// </summary>
    Response<DataContractBase> DeletePharmacyGroup(Request<DataContractBase> group);

    Response<PharmacyGroupDataContract> ReadPharmacyGroup(Request<DataContractBase> group);

    Response<PharmacyGroupDataContract[]> ReadAllPharmacyGroups(Request<EmptyDataContract> empty);

    /// <summary>
    /// ReadPharmacy takes an Int32 key, ReadPharmacyByIdentifier a string and DeletePharmacy a
    /// DataContractBase.
    /// </summary>
    Response<PharmacyDataContract> ReadPharmacy(Request<Int32> param);

    Response<DataContractBase> CreatePharmacy(Request<PharmacyDataContract> pharmacy);

    Response<DataContractBase> UpdatePharmacy(Request<PharmacyDataContract> pharmacy);

    Response<DataContractBase> DeletePharmacy(Request<DataContractBase> pharmacy);

    /// <summary>
    /// ReadPharmacies and ReadPharmaciesBySystem take different parameter types but share
    /// ReadPharmacyResultDataContract as their result.
    /// </summary>
    Response<ReadPharmacyResultDataContract> ReadPharmacies(Request<ReadPharmacyParamDataContract> param);

    Response<ReadPharmacyResultDataContract> ReadPharmaciesBySystem(Request<ReadPharmacyBySystemParamDataContract> param);

    Response<DataContractBase> SetPharmacySecretKey(Request<PharmacySecretKeyDataContract> param);

    Response<PharmacyGroupDataContract[]> ReadAllPharmacyGroupsByServiceUniqueId(Request<Guid> request);

    /// <summary>
    /// Takes an ExternalServiceType enum value, whereas ReadAllPharmacyGroupsByServiceUniqueId
    /// takes a Guid.
    /// </summary>
    Response<PharmacyGroupDataContract[]> ReadAllPharmacyGroupsByServiceType(Request<ExternalServiceType> request);

    Response<PharmacyDataContract> ReadPharmacyByIdentifier(Request<String> request);

    /// <summary>
    /// This operation contract is responsible to retrieve service details by service type
    /// </summary>
    /// <param name="param">ReadServiceListByTypeParamDataContract</param>
    /// <returns>ReadServiceResultDataContract</returns>
    Response<ReadServiceResultDataContract> ReadServiceListByType(Request<ReadServiceListByTypeParamDataContract> param);

    /// <summary>
    /// This operation contract is responsible to retrieve service details by service unique id
    /// </summary>
    /// <param name="param">Guid</param>
    /// <returns>ServiceDataContract</returns>
    Response<ServiceDataContract> ReadServiceByUniqueId(Request<Guid> param);

    /// <summary>
    /// Takes an empty request and returns the providers as an array.
    /// </summary>
    Response<ExternalProviderDataContract[]> GetAllProviders(Request<EmptyDataContract> param);
  }
}
