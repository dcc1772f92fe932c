/*
 * Forwards events-history read requests to the patient service through a per-instance queue, and
 * the resulting histories come back through the caller's callback.
 */
using System;
using Infrastructure.DataContract.EventsHistory;
using Infrastructure.DataContract.Message;
using Infrastructure.Interface;

namespace Pharmacy.Presentation.Controller
{
  /// <summary>
  /// Controller provides ways for views to read the events history
  /// </summary>
  public class EventsHistoryController : IEventsHistoryController
  {
    #region attributes

    private readonly Func<IPatientService> _patientService;

    protected IPatientService PatientService
    {
      // The factory is invoked on every access, so each request obtains the service anew.
      get { return _patientService.Invoke(); }
    }

    /// <summary>
    /// Queueable controller to manage the function.
    /// </summary>
    private readonly QueueableController _queue = new QueueableController("EventsHistoryController.ReadEventsHistory", true);
    #endregion

    #region constructor

    public EventsHistoryController(Func<IPatientService> patientService)
    {
      _patientService = patientService;
    }
    #endregion

    public void ReadEventsHistory(ReadEventsHistoriesDataContract readEventsHistories, Action<EventsHistoriesDataContract> callback)
    {
      // The request contract is the queue parameter and reaches RequestEventsHistory unchanged.
      _queue.Enqueue(readEventsHistories, RequestEventsHistory, callback);
    }

    private EventsHistoriesDataContract RequestEventsHistory(ReadEventsHistoriesDataContract readEventsHistories)
    {
      return PatientService.ReadEventsHistories(readEventsHistories);
    }
  }
}
