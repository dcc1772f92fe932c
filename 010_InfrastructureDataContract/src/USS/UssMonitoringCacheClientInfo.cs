/*
 * Holds the monitoring state cached for one client member. IsConnected is computed on each read
 * from the two last-activity times against the current UTC clock. ToString gives the whole object
 * as JSON.
 */
using System;

namespace Infrastructure.DataContract.USS
{
    public class UssMonitoringCacheClientInfo
    {
        public string MemberId { get; set; }

        public bool IsConnected
        {
            get
            {
                if (LastIsAlive.HasValue)
                {
                    // A client is connected if either time lies within the last 10 minutes. For
                    // example, a LastIsAlive of 12:00 still counts at 12:09, but not at 12:10,
                    // because the comparison is strict.
                    if (LastIsAlive.Value.AddMinutes(10) > DateTime.UtcNow) return true;
                }
                if (LastTransactionDateTime.HasValue)
                {
                    if (LastTransactionDateTime.Value.AddMinutes(10) > DateTime.UtcNow) return true;
                }
                // Times are compared with DateTime.UtcNow, so they must be stored as UTC.
                return false;
            }
        }

        public DateTime? LastIsAlive { get; set; }

        public DateTime? LastTransactionDateTime { get; set; }

        public int NumberOfDetectedClients { get; set; }

        public int TimeoutTransactions { get; set; }

        public string SubscribedServices { get; set; }

        public string Host { get; set; }

        public override string ToString()
        {
            // IsConnected is part of the JSON output, so it reflects the moment of serialization.
            return DataContractJsonSerializerHelper.Serialize(this);
        }
    }
}
