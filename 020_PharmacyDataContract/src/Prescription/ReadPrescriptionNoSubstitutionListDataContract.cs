using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    ///     Represents information about Prescription No Substitution List
    /// </summary>
    [DataContract]
    public class ReadPrescriptionNoSubstitutionListDataContract
    {
        /// <summary>
        ///     Gets or sets startDate
        /// </summary>
        [DataMember]
        public DateTime? StartDate { get; set; }

        /// <summary>
        ///     Gets or sets endDate
        /// </summary>
        [DataMember]
        public DateTime? EndDate { get; set; }

        /// <summary>
        ///     Gets or sets NoSubstituteAttributeFilter
        /// </summary>
        [DataMember]
        public int? NoSubstituteAttributeFilter { get; set; }

        /// <summary>
        ///     Gets or sets IncludeDeferredRx
        /// </summary>
        [DataMember]
        public bool IncludeDeferredRx { get; set; }

        /// <summary>
        ///     Gets or sets the list of prescriber identifiers
        /// </summary>
        /// <remarks>
        ///     Use it to search Prescriptions written by prescribers specified in list.
        ///     The list could be empty.
        ///     The list can not contain Guid.Empty as the element.
        /// </remarks>
        [DataMember]
        public Guid[] PrescriberUniqueIds { get; set; }

        /// <summary>
        ///     Gets or sets the array of prescription types
        /// </summary>
        [DataMember]
        public PrescriptionType[] PrescriptionTypes { get; set; }
    }
}
