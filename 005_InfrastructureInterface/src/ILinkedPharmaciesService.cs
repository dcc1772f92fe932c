using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Error;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.USS;
using Pharmacy.DataContract.USS;
using System.ServiceModel;

namespace Infrastructure.Interface
{
	/// <summary>
	/// Request-response USS service actions.
	/// </summary>
	[ServiceContract]
	[Binding(BindingAttribute.BindingType.CyvivexServiceBindingExtremeFields)]
	public interface ILinkedPharmaciesService : IRequestResponseService
	{
		#region Synchronous

		/// <summary>
		/// Search for linked members.
		/// </summary>
		/// <param name="request">Search request.</param>
		/// <returns>Linked member search results.</returns>
		[OperationContract]
		[FaultContract(typeof(UssJalsavanError))]
		Response<LinkedMembersSearchResultsDataContract> SearchLinkedPharmacies(Request<LinkedMembersSearchParamDataContract> request);

		/// <summary>
		/// Search for patients.
		/// </summary>
		/// <param name="request">Search request.</param>
		/// <returns>Patient search results.</returns>
		[OperationContract]
		[FaultContract(typeof(UssJalsavanError))]
		Response<PatientSearchResultsDataContract> SearchPatient(Request<PatientSearchParamDataContract> request);

		/// <summary>
		/// Gets patient summary data.
		/// </summary>
		/// <param name="request">Request header.</param>
		/// <returns>Patient summary result.</returns>
		[OperationContract]
		[FaultContract(typeof(UssJalsavanError))]
		Response<GetPatientSummaryResultDataContract> GetPatientSummary(Request<GetPatientParamDataContract> request);

		/// <summary>
		/// Gets patient detail.
		/// </summary>
		/// <param name="request">Request body.</param>
		/// <returns>Patient detail result.</returns>
		[OperationContract]
		[FaultContract(typeof(UssJalsavanError))]
		Response<GetPatientDetailResultDataContract> GetPatientDetail(Request<GetPatientDetailParamDataContract> request);

		/// <summary>
		/// Gets external providers.
		/// </summary>
		/// <param name="request">Request.</param>
		/// <returns>External providers result.</returns>
		[OperationContract]
		[FaultContract(typeof(UssJalsavanError))]
		Response<GetExternalProvidersResultDataContract> GetExternalProviders(Request<EmptyDataContract> request);

		/// <summary>
		/// Gets prescription files.
		/// </summary>
		/// <param name="request">Request.</param>
		/// <returns>Prescription files.</returns>
		[OperationContract]
		[FaultContract(typeof(UssJalsavanError))]
		Response<GetPrescriptionFilesResultDataContract> GetPrescriptionFiles(Request<GetPrescriptionFilesParamDataContract> request);

		#endregion
	}
}
