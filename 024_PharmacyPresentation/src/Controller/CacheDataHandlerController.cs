/*
 * Reads the recently accessed patients and health professionals through service-client factories.
 * Each read goes through its own queue in a static list that all instances share, and the result
 * is handed to the caller's callback. Adding a health professional to the recent list calls the
 * prescription client directly, without a queue.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Message;
using Infrastructure.Proxy;
using Pharmacy.DataContract.CacheHistory;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.Controller
{
  public class CacheDataHandlerController : ICacheDataHandlerController
  {
    #region attributes

    /// <summary>
    /// Each factory is invoked on every call, so a fresh client is obtained per request rather than
    /// held by the controller.
    /// </summary>
    private readonly Func<IPatientServiceSimpleClient> _patientClient;
    private readonly Func<IPrescriptionServiceSimpleClient> _prescriptionClient;
    /// <summary>
    /// Queueable controller array to manage the function.
    /// </summary>
    private static readonly List<QueueableController> QueueableControllers = QueueableController.InitList(
      "CacheDataHandlerController.ReadRecentPatientsCache", 
      "CacheDataHandlerController.ReadRecentHealthProfessionalsCache");
    #endregion

    #region constructor

    public CacheDataHandlerController(Func<IPatientServiceSimpleClient> patientClient, Func<IPrescriptionServiceSimpleClient> prescriptionClient)
    {
      _patientClient = patientClient;
      _prescriptionClient = prescriptionClient;
    }
    #endregion

    #region PatientsCache

    public void ReadRecentPatientsCache(Action<PatientCacheHistoryDisplayDataContract[]> callback)
    {
      // Index 0 is the queue named after this method in the static list. The empty string is only
      // the queue parameter; the callback function ignores it.
      QueueableControllers[0].Enqueue(string.Empty, ReadRecentPatientsCacheCallback, callback);
    }

    private PatientCacheHistoryDisplayDataContract[] ReadRecentPatientsCacheCallback(string s)
    {
      return _patientClient.Invoke().ReadPatientAccessHistory();
    }
    #endregion

    #region Health Professional cache

    public void  ReadRecentHealthProfessionalsCache(Action<HealthProfessionalCacheHistoryDisplayDataContract[]> callback)
    {
      // Index 1 matches the second name passed to InitList, so these queues must stay in the same
      // order as their names.
      QueueableControllers[1].Enqueue(string.Empty, ReadRecentHealthProfessionalsCacheCallback, callback);
    }

    private HealthProfessionalCacheHistoryDisplayDataContract[] ReadRecentHealthProfessionalsCacheCallback(
      string s)
    {
      return _prescriptionClient.Invoke().ReadRecentHealthProfessionalsCacheHistory();
    }

    public void AddRecentHealthProfessionalToCache(UpdateCacheHistoryDataContract dc)
    {
      // This write is not queued, so it runs on the caller's thread and any client exception
      // reaches the caller.
      _prescriptionClient.Invoke().AddRecentHealthProfessionalToCacheHistory(dc);
    }
    #endregion
  }
}
