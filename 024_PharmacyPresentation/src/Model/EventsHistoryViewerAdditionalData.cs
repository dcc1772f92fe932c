/*
 * Pairs a reference type with a non-nullable unique id, both plain settable properties.
 */
using Infrastructure.DataContract.EventsHistory.Enum;
using System;

namespace Pharmacy.Presentation.Model
{
    public class EventsHistoryViewerAdditionalData
    {
        public ReferenceType ReferenceType { get; set; }

        public Guid ReferenceUniqueId { get; set; }

    }
}
