/*
 * Flags enum of subscribable event kinds. Every member after None is a distinct single bit, so one
 * value can combine several kinds and be tested bit by bit.
 */
using System;

namespace Pharmacy.Presentation.Workflow
{
    [Flags]
    public enum SubscriptionType
    {
        /// <summary>
        /// Because None is zero, HasFlag(None) is true for every value.
        /// </summary>
        None = 0,
        MilestoneUpdate = 1,
        CollectionItemUpdate = 1 << 1,
        WorkflowCreate = 1 << 2,
        WorkflowDelete = 1 << 3,
        WorkflowRefresh = 1 << 4,
        WorkflowRefreshNotifications = 1 << 5,
        PrescriptionServicePersisted = 1 << 6,
        Patient = 1 << 7,
        ProfessionalServices = 1 << 8,
        RescheduleVirtualVisit = 1 << 9,
        WorkOrderDetailsUpdate = 1 << 10,
        WorkflowFetched = 1 << 11,
        ResponsibleDetailsChange = 1 << 12,
        Dashboard = 1 << 13,
        /// <summary>
        /// 16384 is the highest bit defined here.
        /// </summary>
        User = 1 << 14
    }
}
