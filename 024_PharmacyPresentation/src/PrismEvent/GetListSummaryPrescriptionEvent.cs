using Microsoft.Practices.Prism.Events;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.PrismEvent
{
    /// <summary>
    /// Requests prescription service summaries. Handlers fill PrescriptionServiceSummaries. Deleted
    /// prescriptions are excluded unless IncludeRxDeleted is set.
    /// </summary>
    public class GetListSummaryPrescriptionEvent : CompositePresentationEvent<GetListSummaryPrescriptionEvent>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GetListSummaryPrescriptionEvent" /> class.
        /// </summary>
        public GetListSummaryPrescriptionEvent()
        {
            // Excludes deleted prescriptions by default.
            IncludeRxDeleted = false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetListSummaryPrescriptionEvent" /> class.
        /// </summary>
        /// <param name="includeRxDeleted">if set to <c>true</c> include rx deleted.</param>
        public GetListSummaryPrescriptionEvent(bool includeRxDeleted = false)
        {
            // Fixed at construction; the setter is private, so the flag cannot change after
            // publishing.
            IncludeRxDeleted = includeRxDeleted;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets a value indicating whether [include rx deleted].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [include rx deleted]; otherwise, <c>false</c>.
        /// </value>
        public bool IncludeRxDeleted { get; private set; }

        /// <summary>
        /// Gets or sets the prescription service summaries.
        /// </summary>
        /// <value>
        /// The prescription service summaries.
        /// </value>
        public PrescriptionServiceSummaryDataContract[] PrescriptionServiceSummaries { get; set; }

        #endregion Properties
    }
}
