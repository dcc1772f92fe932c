/*
 * Print parameters for a care plan report, adding to the shared printing parameters the plan to
 * print and how its content is ordered.
 */
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Printing
{
    /// <summary>
    /// Data contract for the Care Plan Report
    /// </summary>
    [DataContract]
    public class PrintingCarePlanParamDataContract : PrintingParamDataContract
    {
        [DataMember]
        public Guid CarePlanUniqueId { get; set; }

        /// <summary>
        /// Nullable, so a request may name no specific note.
        /// </summary>
        [DataMember]
        public Guid? CarePlanNoteUniqueId { get; set; }
        
        [DataMember]
        public CarePlanSortingOptions SortOrder { get; set; }
    }
}
