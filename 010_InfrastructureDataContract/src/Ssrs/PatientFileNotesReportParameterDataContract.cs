/*
 * Carries the serialized options for a patient file notes report: the patient, the prescriptions
 * and services, an optional date range, the note sources to include, and how to group and sort. No
 * report parameters are built here. Criteria returns null, so no criteria text is produced.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Ssrs;
using Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using Infrastructure.DataContract.Resources.Ssrs;

namespace Infrastructure.DataContract.Ssrs
{
    [DataContract]
    public class PatientFileNotesReportParameterDataContract : SsrsReportParametersDataContract
    {
        [DataMember]
        public DataContractBase Patient { set; get; }

        /// <summary>
        /// Each id list is null after deserialization when the sender leaves it out, and this class
        /// does not replace null with an empty list.
        /// </summary>
        [DataMember]
        public List<Guid> PrescriptionServiceUniqueIds { set; get; }

        [DataMember]
        public List<Guid> PrescriptionUniqueIds { set; get; }

        [DataMember]
        public List<Guid> ProfessionalServiceUniqueIds { set; get; }

        [DataMember]
        public bool IsBasedOnSelection { set; get; }

        [DataMember]
        public bool IncludeAllRxSelectionServices { set; get; }

        /// <summary>
        /// Both dates are nullable, so either side of the range can be left open.
        /// </summary>
        [DataMember]
        public DateTime? StartDate { set; get; }

        [DataMember]
        public DateTime? EndDate { set; get; }

        /// <summary>
        /// These are four independent switches, one per note source, and this class applies no
        /// check to their combination.
        /// </summary>
        [DataMember]
        public bool IncludeSourceTypePatient { set; get; }

        [DataMember]
        public bool IncludeSourceTypeRx { set; get; }

        [DataMember]
        public bool IncludeSourceTypeService { set; get; }

        [DataMember]
        public bool IncludeSourceTypeProfessionalService { set; get; }

        [DataMember]
        public PatientFileNotesGroupingOption GroupingOption { set; get; }

        [DataMember]
        public PatientFileNotesSortingOption SortingOption { set; get; }

        public override string Criteria
        {
            get { return null; }
        }
    }
}
