/*
 * Holds the options for a notes report and turns them into report-server parameters. Only
 * NoteGroupingType is sent as a parameter, as the enum's ToString text. The prescription,
 * professional service, patient and note-detail identifiers are data members that travel with the
 * contract, but GetParametersReports does not pass them. Criteria returns null, so this report has
 * no criteria text.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;
using Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution;

namespace Infrastructure.DataContract.Ssrs
{
    [DataContract]
    public class NotesReportParametersDataContract : SsrsReportParametersDataContract
    {
        #region Parameter names
        // ReSharper disable InconsistentNaming
        // ReSharper disable once MemberCanBePrivate.Global
        private const string NoteGroupingTypeParameterName = "NoteGroupingType";
        // ReSharper restore InconsistentNaming
        #endregion

        #region SsrsReportParametersDataContract members

        public override ParameterValue[] GetParametersReports()
        {
            // Builds a one-entry list and copies it to an array. The value is the enum member's
            // name as returned by ToString, not a localized label.
            return new List<ParameterValue>
            {
                new ParameterValue { Name = NoteGroupingTypeParameterName, Value = NoteGroupingType.ToString() },
            }.ToArray();
        }

        #endregion

        #region Parameters properties

        [DataMember]
        public Guid? PrescriptionServiceUniqueId { get; set; }

        [DataMember]
        public Guid? ProfessionalServiceUniqueId { get; set; }

        [DataMember]
        public Guid PatientUniqueId { get; set; }

        [DataMember]
        public List<Guid> NoteDetailUniqueIds { get; set; }

        [DataMember]
        public NoteGroupingType NoteGroupingType { get; set; }

        #endregion

        #region Other properties

        public override string Criteria
        {
            // This returns null rather than an empty string. Any caller that concatenates or
            // measures Criteria gets null from this contract.
            get { return null; }
        }

        #endregion

    }
}
