using Infrastructure.DataContract.Enum;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Printing
{
    /// <summary>
    /// Options for the patient file notes report. The id lists and dates narrow what gets printed,
    /// and the IncludeSourceType flags choose which kinds of note are included.
    /// </summary>
    [DataContract]
    public class PrintingPatientFileNotesParamDataContract : PrintingParamDataContract
    {
        /// <summary>
        /// Gets or sets a value indicating whether this instance is based on selection.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is based on selection; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool IsBasedOnSelection { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [include all Rx selection services].
        /// </summary>
        /// <value>
        /// <c>true</c> if [include all rx selection services]; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool IncludeAllRxSelectionServices { get; set; }

        /// <summary>
        /// Gets or sets the prescription service unique ids.
        /// </summary>
        /// <value>
        /// The prescription service unique ids.
        /// </value>
        [DataMember]
        public List<Guid> PrescriptionServiceUniqueIds { get; set; }

        /// <summary>
        /// Gets or sets the prescription unique ids.
        /// </summary>
        /// <value>
        /// The prescription unique ids.
        /// </value>
        [DataMember]
        public List<Guid> PrescriptionUniqueIds { get; set; }

        /// <summary>
        /// Gets or sets the professional service unique ids.
        /// </summary>
        /// <value>
        /// The professional service unique ids.
        /// </value>
        [DataMember]
        public List<Guid> ProfessionalServiceUniqueIds { get; set; }

        /// <summary>
        /// Gets or sets the start date.
        /// </summary>
        /// <value>
        /// The start date.
        /// </value>
        [DataMember]
        public DateTime? StartDate { get; set; }

        /// <summary>
        /// Gets or sets the end date.
        /// </summary>
        /// <value>
        /// The end date.
        /// </value>
        [DataMember]
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [include source type patient].
        /// </summary>
        /// <value>
        /// <c>true</c> if [include source type patient]; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool IncludeSourceTypePatient { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [include source type rx].
        /// </summary>
        /// <value>
        /// <c>true</c> if [include source type rx]; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool IncludeSourceTypeRx { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [include source type service].
        /// </summary>
        /// <value>
        /// <c>true</c> if [include source type service]; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool IncludeSourceTypeService { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [include source type professional service].
        /// </summary>
        /// <value>
        /// <c>true</c> if [include source type professional service]; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool IncludeSourceTypeProfessionalService { get; set; }

        /// <summary>
        /// Gets or sets the grouping option.
        /// </summary>
        /// <value>
        /// The grouping option.
        /// </value>
        [DataMember]
        public PatientFileNotesGroupingOption GroupingOption { get; set; }

        /// <summary>
        /// Gets or sets the sorting option.
        /// </summary>
        /// <value>
        /// The sorting option.
        /// </value>
        [DataMember]
        public PatientFileNotesSortingOption SortingOption { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to print the Patient File Notes in preview mode
        /// </summary>
        /// <value>
        ///   <c>true</c> if [print preview]; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool PrintPreview { get; set; }
    }
}
