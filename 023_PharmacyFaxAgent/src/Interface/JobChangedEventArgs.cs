using System;
using Pharmacy.FaxAgent.Fax;

namespace Pharmacy.FaxAgent.Interface
{
    /// <summary>
    /// A new state of an outgoing job, as its back end reports it.
    /// </summary>
    public class JobChangedEventArgs : EventArgs
    {
        public string Id { get; set; }

        public FaxStatus Status { get; set; }

        public string ExtendedStatus { get; set; }
    }
}
