using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Error;
using Infrastructure.DataContract.Message;
using System.ServiceModel;

namespace Infrastructure.Interface
{
  /// <summary>
  /// This contract names BasicHttpBinding as its binding mode, so operation and data contract types
  /// must stay compatible with that binding.
  /// </summary>
  [ServiceContract(Namespace = "http://www.pharmacontracts.example/DataContracts/2005/10/")]
  [BindingAttribute(BindingAttribute.BindingType.CyvivexServiceBinding, BindingAttribute.BindingMode.BasicHttpBinding)]
  public interface ITrainingLessonsService : IRequestResponseService
  {
    ///<summary>
    /// used to get list of workstations
    ///</summary>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<WorkStationDataContract[]> ReadListOfWorkstations(Request<TrainingLessonsDataContract> request);

    /// <summary>
    /// Used to fetch training lessons created
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<TenantDataContract[]> ReadAllLessons(Request<EmptyDataContract> empty);

    /// <summary>
    /// Load list of pharmacy labs
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<TenantDataContract[]> ReadAllPharmacyLabs(Request<EmptyDataContract> empty);

    /// <summary>
    /// Create new training lesson
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<DataContractBase> CreateLesson(Request<TrainingLessonsDataContract> dataContract);

    /// <summary>
    /// To update existing training lesson
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<DataContractBase> UpdateLesson(Request<TrainingLessonsDataContract> dataContract);

    /// <summary>
    /// To delete the existing training lesson
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<DataContractBase> DeleteLesson(Request<TrainingLessonsDataContract> dataContract);
  }
}
