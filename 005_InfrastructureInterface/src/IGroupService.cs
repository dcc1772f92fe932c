using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Error;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Search;
using Pharmacy.DataContract.Group;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Infrastructure.Interface
{
	/// <summary>
	/// Defines the service interface for group methods
	/// </summary>
	[ServiceContract]
	[Binding(BindingAttribute.BindingType.CyvivexServiceBinding)]
	public interface IGroupService : IRequestResponseService
	{
		/// <summary>
		/// Search for group
		/// </summary>
		/// <param name="searchCriteria">Search criteria</param>
		/// <returns>Search results</returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<AggregateSearchResultDataContract<GroupSearchResultDataContract>> SearchGroup(Request<SearchCriteriaDataContract> searchCriteria);

		/// <summary>
		/// Gets all the groups registered for a pharmacy
		/// </summary>
		/// <param name="request">Request header</param>
		/// <returns>Grouped data with all the available related child groups</returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<GroupsDataContract> GetAllGroups(Request<EmptyDataContract> request);

		/// <summary>
		/// Get group attributes by unique id
		/// </summary>
		/// <param name="dataContract">Unique group Id to retrieve group information</param>
		/// <returns>Group details</returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<GroupDataContract> ReadGroup(Request<DataContractBase> dataContract);

		/// <summary>
		/// Create a group with attributes
		/// </summary>
		/// <param name="dataContract">All group attributes required to create a group</param>
		/// <returns>Group Id</returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractBase> CreateGroup(Request<GroupDataContract> dataContract);

		/// <summary>
		/// Get all groups for patient id
		/// </summary>
		/// <param name="patientUniqueId">Unique patientId to retrieve all groups</param>
		/// <returns>all list of he groups matching criteria</returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<IEnumerable<GroupDataContract>> GetPatientGroups(Request<Guid> patientUniqueId);
	}
}
