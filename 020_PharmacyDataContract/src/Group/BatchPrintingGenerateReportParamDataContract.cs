/*
 * Adds a report type and a patient and prescription selection to the batch printing parameters.
 * The delivery form, detailed list, administration record and receipt requests derive from it.
 */
using Infrastructure.DataContract.Enum;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Group
{
    [DataContract]
    public class BatchPrintingGenerateReportParamDataContract : BatchPrintingParamDataContract
    {
        [DataMember]
        public ReportType ReportType { get; set; }

        [DataMember]
        public PatientsRxsSelectionDataContract PatientsRxsSelection { get; set; }
    }
}
