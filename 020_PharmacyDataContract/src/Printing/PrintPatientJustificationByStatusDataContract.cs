using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Patient;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Printing
{
    /// <summary>
    /// Report parameters for patient justification grouped by status. Status takes one of the
    /// constants below, 0 to 7: pillbox states first, then chronic service states.
    /// </summary>
    [DataContract]
    public class PrintPatientJustificationByStatusDataContract
    {
        /// <summary>
        /// Active, expired, re-evaluate and stopped run in the same order for both groups, so a
        /// chronic value is the matching pillbox value plus 4.
        /// </summary>
        public const short PillboxActive = 0;
        public const short PillboxExpired = 1;
        public const short PillboxReEvaluate = 2;
        public const short PillboxStopped = 3;
        public const short ChronicServiceActive = 4;
        public const short ChronicServiceExpired = 5;
        public const short ChronicServiceReEvaluate = 6;
        public const short ChronicServiceStopped = 7;

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>
        /// The status.
        /// </value>
        [DataMember]
        public Int16 Status { get; set; }

        /// <summary>
        /// Gets or sets the consents.
        /// </summary>
        /// <value>
        /// The consents.
        /// </value>
        [DataMember]
        public List<ConsentDataContractBase> Consents { get; set; }

        /// <summary>
        /// Default number of days to start review
        /// </summary>
        /// <value>
        /// The management days.
        /// </value>
        [DataMember]
        public Int32 ManagementDays { get; set; }

        /// <summary>
        /// Gets or sets the order by.
        /// </summary>
        /// <value>
        /// The order by.
        /// </value>
        [DataMember]
        public PatientJustificationReportOrderBy OrderBy { get; set; }
    }
}
