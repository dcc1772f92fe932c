/*
 * Response for one report, pairing it with its list row and the patient.
 */
namespace Syrafen.Shared.DSQ.BusinessObjects
{
    public class DsqLaboratoryTestReportResponse : DsqResponse
    {
        public DsqLaboratoryTestReport Report { get; set; }
        public DsqLaboratoryTestList LabTest { get; set; }
        public DsqPatient Patient { get; set; }
    }
}
