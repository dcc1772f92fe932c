/*
 * Describes a patient-level extract on top of the pharmacy extract request, adding serialized
 * patient identifiers. It overrides Criteria to render them as a short multi-line summary with
 * localized labels.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Resources.ExternalSystem;

namespace Infrastructure.DataContract.ExternalSystem
{
    [DataContract]
    public class ExecuteExtractPatientDataContract : ExecuteExtractPharmacyDataContract
    {
        [DataMember]
        public Guid PatientUniqueId { get; set; }
        [DataMember]
        public string PatientName { get; set; }
        [DataMember]
        public DateTime? BirthDate { get; set; }
        [DataMember]
        public long PatientFileNumber { get; set; }
        [DataMember]
        public string Phn { get; set; }
        public override string Criteria
        {
            get
            {
                // Line one is the name, plus the birth date in the current culture's short form
                // when present. Line two is the localized patient-file label and the number. For
                // example, name "A B" with no birth date and file 42 gives "A B", a newline, then
                // the label and " 42".
                var result = string.Format("{0}{1}{2}{3}", PatientName, !BirthDate.HasValue ? string.Empty : string.Format(" ({0})", ((DateTime)BirthDate).ToShortDateString()), System.Environment.NewLine, string.Format("{0} {1}", StringDataContractHelper.GetLocalizedMessage(ExtractPatientDataContractRes.ResourceManager, "PatientFile").Current, PatientFileNumber.ToString()));
                // A third line with the health-number label is added only when Phn is non-empty.
                if (!string.IsNullOrEmpty(result) && !string.IsNullOrEmpty(Phn))
                    result += string.Format("{0}{1} {2}", System.Environment.NewLine, StringDataContractHelper.GetLocalizedMessage(ExtractPatientDataContractRes.ResourceManager, "Phn").Current, Phn);

                return result;
            }
        }
    }
}
