/*
 * A plain holder, with no serialization attributes, for a fax job. It keeps the recipient name and
 * number, WPF Canvas pages, optional PDF bytes, document name and orientation. The constructor
 * starts CanvasList as an empty list so pages can be added right away.
 */
using System.Collections.Generic;
using System.Windows.Controls;

namespace Pharmacy.DataContract.Reporting
{
    public class FaxCanvasDataContract
    {
        public FaxCanvasDataContract()
        {
            CanvasList = new List<Canvas>();
        }

        public string RecipientName { get; set; }

        public string RecipientNumber { get; set; }

        public List<Canvas> CanvasList { get; set; }

        public byte[] PdfBinaryContent { get; set; }

        public string DocumentName { get; set; }

        public bool IsLandscape { get; set; }
    }
}
