using System;

namespace Pharmacy.Presentation.Controller
{
    /// <summary>
    /// Gets the unread fax messages count
    /// </summary>
    public interface ICommunicationFaxController
    {
        /// <summary>
        /// Delivers the unread fax message count through the callback.
        /// </summary>
        void GetUnreadMessagesTotalCount(Action<int> callback);
    }
}
