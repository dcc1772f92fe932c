/*
 * Turns a printing queue's rich-text contents and binary PDFs into WPF canvases for preview,
 * per-recipient fax groups, or PDF file records. RetrieveMessageCanvasList groups contents by a
 * CFAX tag when faxing and otherwise puts them under the empty-string key. GenerateFileInfos
 * reuses that grouping with faxing off and turns each group into PDF files. GenerateCanvas instead
 * flattens everything into one list and rasterises every PDF page. Canvases come from an
 * IVisualHelper, and backgrounds come from print settings, both resolved from the global Unity
 * container.
 */
using Infrastructure.Common;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Infrastructure.Printing.Interface;
using Unity;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.File.Enum;
using Pharmacy.DataContract.Printing;
using Pharmacy.DataContract.Reporting;
using Pharmacy.RichDocument;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Controls;

namespace Infrastructure.Printing.Helper
{
    public static class PrintingQueueHelper
    {
        public static IEnumerable<FaxCanvasDataContract> RetrieveMessageCanvasList(PrintingQueueDataContract printingQueue, bool isFax,
            EnumCanadaProvince activeProvince)
        {
            // A null queue yields null, not an empty sequence.
            if (printingQueue == null) return null;
            var visualHelper = GlobalContainer.Unity.Resolve<IVisualHelper>();
            var faxCanvasDataContracts = new Dictionary<string, FaxCanvasDataContract>();
            foreach (var printableContent in printingQueue.PrintableContents)
            {
                // Matches an HTML comment such as "<!--CFAX[2][Clinic][5551234]-->", where the
                // bracketed parts are a digit run, any text and another digit run.
                var faxNumberRegex = new Regex(@"(<!--CFAX)\[([0-9])*\]\[(.)*\]\[([0-9])*\](-->)", RegexOptions.IgnoreCase);
                var match = faxNumberRegex.Match(printableContent);

                if (isFax && match.Success)
                {
                    // Splitting "<!--CFAX[2][Clinic][5551234]-->" on brackets gives "<!--CFAX",
                    // "2", "", "Clinic", "", "5551234", "-->", so indexes 1, 3 and 5 hold the
                    // three fields.
                    var result = match.ToString().Split(new char[] { '[', ']' });
                    // The key joins the three fields, for example "2Clinic5551234", so pages
                    // carrying the same tag collect in one group in content order.
                    if (!faxCanvasDataContracts.ContainsKey(result[1] + result[3] + result[5]))
                    {
                        faxCanvasDataContracts.Add(result[1] + result[3] + result[5], new FaxCanvasDataContract()
                        {
                            RecipientName = result[3].Replace("&#x2d;", "-"), RecipientNumber = result[5]
                        });
                    }

                    faxCanvasDataContracts[result[1] + result[3] + result[5]].CanvasList.Add(
                        GetCanvas(visualHelper, printableContent, printingQueue.TemplateType, printingQueue.BarCodeType, activeProvince));
                }
                else
                {
                    // Untagged content, and all content when isFax is false, shares a single group
                    // under the empty key.
                    if (!faxCanvasDataContracts.ContainsKey(string.Empty))
                    {
                        faxCanvasDataContracts.Add(string.Empty, new FaxCanvasDataContract());
                    }
                    faxCanvasDataContracts[string.Empty].CanvasList.Add(GetCanvas(visualHelper, printableContent, printingQueue.TemplateType,
                        printingQueue.BarCodeType, activeProvince));
                }
            }

            foreach (var pdfContent in printingQueue.BinaryPdfContents)
            {
                var healthProfessionalTagForFaxPreview = pdfContent.HealthProfessionalTagForFaxPreview ?? string.Empty;
                // The same tag without the comment markers, read from the PDF's separate preview
                // field.
                var faxNumberRegex = new Regex(@"(CFAX)\[([0-9])*\]\[(.)*\]\[([0-9])*\]", RegexOptions.IgnoreCase);
                var match = faxNumberRegex.Match(healthProfessionalTagForFaxPreview);
                var result = isFax && match.Success ? match.ToString().Split(new char[] { '[', ']' }) : null;
                // The PDF joins the rich content of its recipient; a second PDF for the same key
                // gets an entry of its own.
                var pdfKey = result != null ? result[1] + result[3] + result[5] : string.Empty;
                // A key whose group already holds a PDF gets a suffix of the current entry count.
                // For example, with three entries a second PDF for "2Clinic5551234" goes to
                // "2Clinic5551234|3". Because the count only grows as entries are added, later
                // suffixes differ.
                if (faxCanvasDataContracts.ContainsKey(pdfKey) && faxCanvasDataContracts[pdfKey].PdfBinaryContent != null)
                {
                    pdfKey += "|" + faxCanvasDataContracts.Count;
                }
                if (!faxCanvasDataContracts.ContainsKey(pdfKey))
                {
                    faxCanvasDataContracts.Add(pdfKey, result != null
                        ? new FaxCanvasDataContract() { RecipientName = result[3].Replace("&#x2d;", "-"), RecipientNumber = result[5] }
                        : new FaxCanvasDataContract());
                }
                // The first PDF for a key joins that key's rich canvases, so one group can carry
                // both.
                faxCanvasDataContracts[pdfKey].PdfBinaryContent = pdfContent.BinaryPdfContents;
            }

            foreach (var faxDataContract in faxCanvasDataContracts)
            {
                faxDataContract.Value.DocumentName = printingQueue.TemplateType.GetLocalizedText();
                // Only FaxMultipage groups are rendered landscape; every group gets the template's
                // localized name.
                faxDataContract.Value.IsLandscape = printingQueue.TemplateType == PrintingTemplateType.FaxMultipage;
            }

            return faxCanvasDataContracts.Values;
        }

        public static IEnumerable<Canvas> GenerateCanvas(PrintingQueueDataContract printingQueue, EnumCanadaProvince activeProvince)
        {
            var visualHelper = GlobalContainer.Unity.Resolve<IVisualHelper>();
            var canvases = new List<Canvas>();

            // Rich document
            if (printingQueue.PrintableContents != null && printingQueue.PrintableContents.Any())
            {
                canvases.AddRange(printingQueue.PrintableContents.Select(printableContent => GetCanvas(visualHelper,
                        printableContent, printingQueue.TemplateType, printingQueue.BarCodeType, activeProvince))
                    .ToArray());
            }

            // Binary pdf document
            if (printingQueue.BinaryPdfContents != null && printingQueue.BinaryPdfContents.Any())
            {
                foreach (var pdfContent in printingQueue.BinaryPdfContents)
                {
                    // Each page image is disposed once its JPEG bytes have become a canvas, so
                    // only one page bitmap is held at a time.
                    foreach (var image in RichImageDocument.ConvertPdf(pdfContent.BinaryPdfContents))
                    {
                        // 캔버스로 변환시 필요함으로 JPEG 바이트 배열로 변환한다.
                        using (var stream = new System.IO.MemoryStream())
                        {
                            image.Save(stream, System.Drawing.Imaging.ImageFormat.Jpeg);
                            var bytes = stream.ToArray();
                            canvases.Add(visualHelper.GetCanvas(bytes));
                        }

                        image.Dispose();
                    }
                }
            }

            return canvases;
        }

        public static IEnumerable<FileInfoDataContract> GenerateFileInfos(PrintingQueueDataContract printingQueue,
            EnumCanadaProvince activeProvince)
        {
            var fileInfos = new List<FileInfoDataContract>();
            // With faxing off, every rich content lands in the empty-key group. The first PDF
            // joins that group and each further PDF gets its own suffixed entry, giving one file
            // per PDF plus one combined file of all rich pages.
            var canvases = RetrieveMessageCanvasList(printingQueue, false, activeProvince);
            foreach (var canvas in canvases)
            {
                // Binary pdf document 인 경우
                if (canvas.PdfBinaryContent != null)
                {
                    // DocumentName is always set to the localized text, so the TemplateType name
                    // is used only when that text is blank.
                    fileInfos.Add(GetFileInfo(
                        (string.IsNullOrWhiteSpace(canvas.DocumentName)
                            ? printingQueue.TemplateType.ToString()
                            : canvas.DocumentName) + ".pdf", FileType.Document, canvas.PdfBinaryContent));
                }

                // Rich document 인 경우
                if (canvas.CanvasList != null && canvas.CanvasList.Count > 0)
                {
                    fileInfos.Add(GetFileInfo(
                        (string.IsNullOrWhiteSpace(canvas.DocumentName)
                            ? printingQueue.TemplateType.ToString()
                            : canvas.DocumentName) + ".pdf", FileType.Document,
                        RichImageDocument.PngToPdf(canvas.CanvasList.ConvertAll(c => CanvasToPng.SaveCanvasToStreamAsImage(c, canvas.IsLandscape)))));
                }
            }

            return fileInfos;
        }

        #region Private methods

        private static Canvas GetCanvas(IVisualHelper visualHelper, string content, PrintingTemplateType type, BarCodeType barCodeType,
            EnumCanadaProvince activeProvince)
        {
            var background = default(System.Windows.Media.ImageSource);

            // Quebec and Alberta get no preview background. Other provinces get the template's
            // background from print settings.
            if (activeProvince != EnumCanadaProvince.Quebec && activeProvince != EnumCanadaProvince.Alberta)
                background = GlobalContainer.Unity.Resolve<IPrintSettingsManager>().GetPreviewBackground(type);

            return visualHelper.GetCanvas(content, barCodeType, background);
        }

        private static FileInfoDataContract GetFileInfo(string fileName, FileType fileType, byte[] data)
        {
            return new FileInfoDataContract
            {
                Name = fileName,
                Type = fileType,
                FileData = new FileDataContract { Data = data }
            };
        }

        #endregion
    }
}
