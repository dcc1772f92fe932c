/*
 * One attached report document: title, media type, and content kept as a string.
 */
namespace Syrafen.Shared.DSQ.BusinessObjects
{
    public class DsqLaboratoryTestReportDocument
    {
        public string Title { get; set; }
        public string MediaType { get; set; }
        public string Donnees { get; set; }
    }
}
