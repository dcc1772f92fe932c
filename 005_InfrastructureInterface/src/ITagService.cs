/*
 * Declares the WCF tag contract: read all tags, read tags by source or by association, update an
 * association, and search. Every call is wrapped in the shared Request and Response envelope
 * types.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Error;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Search;
using Infrastructure.DataContract.Tag;
using System.ServiceModel;

namespace Infrastructure.Interface
{
  /// <summary>
  /// The explicit Name fixes the service name on the wire as TagService. Unlike the other contracts
  /// here, it carries no BindingAttribute.
  /// </summary>
  [ServiceContract(Name = "TagService", Namespace = "http://www.pharmacontracts.example/DataContracts/2005/10/")]
  public interface ITagService : IRequestResponseService
  {
    /// <summary>
    /// Each operation declares ValidationJalsavanError as its only typed fault, so callers can catch
    /// FaultException of that type for validation failures.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<TagDataContract[]> ReadAllTags(Request<EmptyDataContract> request);

    /// <summary>
    /// This operation and ReadAllTagByAssociation take the same request type and return the same
    /// array type. Only the operation name tells them apart.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<TagDataContract[]> ReadAllAvailableTagsForSourceId(Request<DataContractBase> request);

    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<TagDataContract[]> ReadAllTagByAssociation(Request<DataContractBase> request);

    /// <summary>
    /// The payload is EmptyDataContract, so a call returns nothing beyond the envelope.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<EmptyDataContract> UpdateAssociation(Request<UpdateAssociationDataContract> request);

    /// <summary>
    /// Returns an aggregate search wrapper around TagDataContract items rather than a plain array.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<AggregateSearchResultDataContract<TagDataContract>> SearchTag(Request<TagSearchParametersDataContract> tagSearchParameters);
  }
}
