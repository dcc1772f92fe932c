using System;
using Pharmacy.DataContract.DUR;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    /// <summary>
    /// The result of a DUR request, as the worker reports it when the request completes.
    /// </summary>
    public class DurProcessCompletedEventArgs : EventArgs
    {
        /// <summary>
        /// The reply's HTML page; null when the reply holds none.
        /// </summary>
        public string HtmlSource { get; set; }

        /// <summary>
        /// The analysis input (JSON) posted to the page that shows the analysis.
        /// </summary>
        public string AnalysisInput { get; set; }

        public bool IsDurOffline { get; set; }

        public bool IsPartialDurRequested { get; set; }

        public DURReturnCode ReturnCode { get; set; }

        public DURAlertsInfoContract DURAlerts { get; set; }
    }
}
