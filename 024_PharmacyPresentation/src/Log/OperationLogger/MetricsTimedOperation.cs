/*
 * Holds one timed operation's name, identifier, start time and duration as plain settable values.
 */
using System;

namespace Pharmacy.Presentation.Log.OperationLogger
{
    public class MetricsTimedOperation
    {
        public string Name { get; set; }

        public Guid Identifier { get; set; }

        public long Duration { get; set; }

        public long StartTime { get; set; }
    }
}
