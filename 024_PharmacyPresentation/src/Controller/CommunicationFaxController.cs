/*
 * Fetches the number of unread messages from the messaging service through a static single-entry
 * queue and hands the result to a callback.
 */
#region Imports

using System;
using System.Collections.Generic;
using Infrastructure.Proxy;

#endregion

namespace Pharmacy.Presentation.Controller
{
    public class CommunicationFaxController : ICommunicationFaxController
    {
         /// <summary>
         /// A single queue at index 0, static and shared by every instance.
         /// </summary>
         private static readonly List<QueueableController> QueueableControllers = QueueableController.InitList("CommunicationFaxController.GetUnreadMessagesTotalCount");

        private readonly Func<IMessagingServiceSimpleClient> _messagingServiceClient;

        #region Constructors

        public CommunicationFaxController(Func<IMessagingServiceSimpleClient> messagingServiceClient)
        {
            _messagingServiceClient = messagingServiceClient;
        }

        #endregion

        /// <summary>
        /// Get the Unread Messages TotalCount
        /// </summary>
        /// <param name="callback">Return number of messages.</param>
        public void GetUnreadMessagesTotalCount(Action<int> callback)
        {
            // The queue needs a parameter, so a dummy 0 is passed; the worker ignores it.
            QueueableControllers[0].Enqueue(0, GetUnreadMessagesTotalCount, callback);
        }

        private int GetUnreadMessagesTotalCount(int empty)
        {
            // The service returns an object, and only its Count property is handed back.
            return _messagingServiceClient.Invoke().GetUnreadMessagesTotalCount().Count;
        }
    }
}
