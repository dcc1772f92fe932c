/*
 * Builds one report document from several: the Title combines the input titles, separated by ", ",
 * and MediaType is fixed to PDF. No other field of the inputs is copied, and a null list makes the
 * LINQ Select throw.
 */
using System.Collections.Generic;
using System.Linq;
using Syrafen.Shared.Common;
using Syrafen.Shared.DSQ.BusinessObjects;

namespace Syrafen.Shared.DSQ
{
    public static class DocumentMerger
    {
        public static DsqLaboratoryTestReportDocument Merge(List<DsqLaboratoryTestReportDocument> documentsToMerge)
        {
            return new DsqLaboratoryTestReportDocument
            {
                Title = documentsToMerge.Select(d => d.Title).Join(", "),
                MediaType = "application/pdf"
            };
        }

    }
}
