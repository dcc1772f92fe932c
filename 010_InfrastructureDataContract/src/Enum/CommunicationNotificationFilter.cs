/*
 * Defines a marker attribute and two fixed lists of notification statuses: one holds the statuses
 * that count as not completed, and the other gives a set order of statuses.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Carries no data, so code can only test whether it is present. AllowMultiple is false, so one
    /// is allowed per target.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public class CommunicationNotificationStatusFiltered : Attribute
    {
    }

    public static class UncompletedNotificationStatus
    {
        public static readonly List<CommunicationNotificationStatus> UncompletedNotificationStatusList = new List<CommunicationNotificationStatus> { CommunicationNotificationStatus.New, CommunicationNotificationStatus.InProgress, CommunicationNotificationStatus.Error, CommunicationNotificationStatus.AwaitingResult };
    }

    public static class OrderedCommunicationNotificationStatus
    {
        /// <summary>
        /// Its ranking comes only from list position. Statuses that are not listed, such as
        /// InProgress and AwaitingResult, have no index in it.
        /// </summary>
        public static readonly List<CommunicationNotificationStatus> OrderedList = new List<CommunicationNotificationStatus> { CommunicationNotificationStatus.AwaitingExpiry, CommunicationNotificationStatus.Error, CommunicationNotificationStatus.Suppressed, CommunicationNotificationStatus.Cancelled, CommunicationNotificationStatus.Expired, CommunicationNotificationStatus.Delivered, CommunicationNotificationStatus.New };
    }
}
