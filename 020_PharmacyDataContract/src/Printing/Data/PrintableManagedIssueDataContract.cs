/*
 * Presents one DIS issue-management record for printing: its description as the response, and its
 * mitigated issues joined into a single reason line.
 */
using System;
using System.Globalization;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Printing.Enum;
using System.Linq;

namespace Pharmacy.DataContract.Printing.Data
{
    public class PrintableManagedIssueDataContract : PrintableDataContract
    {
        public override SubstitutionObjectType Type
        {
            get { return SubstitutionObjectType.ManagedIssues; }
        }

        [PrintingMetaData(PrintingMetaDataItem.DisIssueAlertDescription)]
        public string Response { get => DisIssueManagementDataContract.Description; }

        /// <summary>
        /// Issues lacking a ManagementType or its Description are left out, and the rest are joined
        /// with "; ". Two issues, one with the note "seen", give "A (seen); B". A null
        /// MitigatedIssues list gives an empty string.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.DisMitigatedIssueAlertType)]
        public string Reason { get => DisIssueManagementDataContract.MitigatedIssues != null ? string.Join("; ", DisIssueManagementDataContract.MitigatedIssues.Where(i => i.ManagementType != null && i.ManagementType.Description != null).Select(GetManagedIssueReasonText)) : string.Empty; }

        private static string GetManagedIssueReasonText(DisManagedIssue disManagedIssue)
        {
            return !string.IsNullOrEmpty(disManagedIssue.Note)
                ? $"{disManagedIssue.ManagementType.Description.Current} ({disManagedIssue.Note})"
                : disManagedIssue.ManagementType.Description.Current;
        }

        public DisIssueManagementDataContract DisIssueManagementDataContract { get; set; }

        public PrintableManagedIssueDataContract(DisIssueManagementDataContract disIssueManagementDataContract, CultureInfo cultureInfo, TimeZoneInfo timeZoneInfo)
            : base(cultureInfo, timeZoneInfo)
        {
            // Null is rejected here so the getters can dereference the record; the public setter
            // can still replace it later.
            if (disIssueManagementDataContract == null)
                throw new ArgumentNullException("disIssueManagementDataContract");
            DisIssueManagementDataContract = disIssueManagementDataContract;
        }
    }
}
