/*
 * Sends PDF bytes to a named printer through one of three libraries chosen by PdfPrintingMode,
 * each applying the copy count and an optional page range text such as "3-6,8". Before printing, a
 * copy of the bytes may be written to a configured folder. The Telerik branch turns the PDF into
 * image byte arrays through PDFConverter and rebuilds a Letter-sized document from them. The other
 * two print the original PDF, once per merged page run, or whole when the range is empty or has no
 * usable part.
 */
using Infrastructure.Common.Constant;
using Pharmacy.Common.Converter;
using Pharmacy.RichDocument.Interface;
using Spire.Pdf.Graphics;
using Spire.PdfViewer.Forms;
using System;
using System.Configuration;
using System.Drawing.Printing;
using System.IO;
using Winnovative.PdfPrint;
using Spire.Pdf;
using System.Collections.Generic;
using Infrastructure.DataContract.CDM.Enum;

namespace Pharmacy.RichDocument
{
    public class PdfPrinter : IPdfPrinter
    {
        public void Print(byte[] pdfContent, string printerName, int numberOfCopies, string pageRange, PdfPrintingMode pdfPrintingMode)
        {
            // When the PdfPrinterSavePath setting is present, the bytes are saved there under a
            // name made from the current time to the second. Two jobs in the same second therefore
            // share one file name, and the later write replaces the earlier.
            string savePdfPrintPath = ConfigurationManager.AppSettings["PdfPrinterSavePath"];
            if (!String.IsNullOrEmpty(savePdfPrintPath))
            {
                var filename = DateTime.Now.ToString("yyyyMMddHHmmss") + ".pdf";
                var outputPath = Path.Combine(savePdfPrintPath, filename);
                File.WriteAllBytes(outputPath, pdfContent);
            }
            // A mode not listed below prints nothing.
            switch (pdfPrintingMode)
            {
                case PdfPrintingMode.Telerik:
                    List<byte[]> images = new List<byte[]>();
                    using (MemoryStream stream = new MemoryStream(pdfContent))
                    {
                        images.AddRange(PDFConverter.GetBitmaps(stream));
                    }
                    // ParsePageRange returns sorted zero-based indexes clipped to the image count.
                    // It returns every index when the range is empty, unparsable or selects
                    // nothing, so images[index] stays in bounds.
                    var listOfIndex = PageRangeParser.ParsePageRange(pageRange, images.Count);
                    using (PdfDocument printingDoc = new PdfDocument())
                    {
                        //Add Pages
                        foreach (var index in listOfIndex)
                        {
                            using (var imageMemoryStream = new MemoryStream(images[index]))
                            {
                                PdfImage image = PdfImage.FromStream(imageMemoryStream);
                                PdfPageBase page = printingDoc.Pages.Add(PdfPageSize.Letter, new PdfMargins(0));

                                //Fit image to page
                                float widthFitRate = image.PhysicalDimension.Width / page.Canvas.ClientSize.Width;
                                float heightFitRate = image.PhysicalDimension.Height / page.Canvas.ClientSize.Height;
                                float fitRate = Math.Max(widthFitRate, heightFitRate);
                                float fitWidth = image.PhysicalDimension.Width / fitRate;
                                float fitHeight = image.PhysicalDimension.Height / fitRate;
                                page.Canvas.DrawImage(image, 0, 0, fitWidth, fitHeight);
                            }
                        }
                        //Print document
                        try
                        {
                            printingDoc.PrintDocument.PrinterSettings.PrinterName = printerName;
                            // The cast to short does not check range, so numberOfCopies must fit
                            // in a short.
                            printingDoc.PrintDocument.PrinterSettings.Copies = (short)numberOfCopies;
                            printingDoc.PrintDocument.Print();
                        }
                        finally
                        {
                            printingDoc.Close();
                        }
                    }
                    break;
                case PdfPrintingMode.SpirePdf:
                    using (MemoryStream stream = new MemoryStream(pdfContent))
                    {

                        using (PdfDocumentViewer pdfViewer = new PdfDocumentViewer())
                        {
                            pdfViewer.LoadFromStream(stream);

                            try
                            {

                                pdfViewer.PrintDocument.PrinterSettings.PrinterName = printerName;
                                pdfViewer.PrintDocument.PrinterSettings.Copies = (short)numberOfCopies;
                                // Merged one-based runs are printed one call each; for example,
                                // "3-6,8,10" gives 3-6, 8-8 and 10-10. These runs are not clipped
                                // to the page count here.
                                var items = PageRangeParser.ParseContinuousRanges(pageRange);
                                if (items != null)
                                {
                                    foreach (var item in items)
                                    {
                                        pdfViewer.Print(item.FromPage, item.ToPage);
                                    }
                                }
                                else
                                {
                                    // A null range result, from an empty range or one with no
                                    // usable part, prints the whole document.
                                    pdfViewer.PrintDocument.Print();
                                }

                            }
                            finally
                            {
                                pdfViewer.CloseDocument();
                            }
                        }
                    }
                    break;
                case PdfPrintingMode.Wininnovative:
                    PdfPrint pdfPrinter = new PdfPrint();
                    pdfPrinter.LicenseKey = LicenceKeys.Winnovative;
                    pdfPrinter.ShowStatusDialog = false;
                    pdfPrinter.PrinterSettings.PrinterName = printerName;
                    // Uses the first paper size named exactly "Letter"; if none matches, the
                    // default paper size stays.
                    for (int i = 0; i < pdfPrinter.PrinterSettings.PaperSizes.Count; i++)
                    {
                        if (pdfPrinter.PrinterSettings.PaperSizes[i].PaperName == "Letter")
                        {
                            pdfPrinter.DefaultPageSettings.PaperSize = pdfPrinter.PrinterSettings.PaperSizes[i];
                            break;
                        }
                    }
                    // Margins copy the printer's unprintable edges in hundredths of an inch,
                    // rounded up. For example, a paper height of 1100 and a printable bottom of
                    // 1079.5 give a bottom margin of 21. They are read from the printer's default
                    // page settings, not from the Letter size picked above.
                    pdfPrinter.DefaultPageSettings.Margins.Left = (int)Math.Ceiling(pdfPrinter.PrinterSettings.DefaultPageSettings.PrintableArea.Left);
                    pdfPrinter.DefaultPageSettings.Margins.Top = (int)Math.Ceiling(pdfPrinter.PrinterSettings.DefaultPageSettings.PrintableArea.Top);
                    pdfPrinter.DefaultPageSettings.Margins.Bottom = (int)Math.Ceiling(
                        pdfPrinter.PrinterSettings.DefaultPageSettings.PaperSize.Height -
                        pdfPrinter.PrinterSettings.DefaultPageSettings.PrintableArea.Bottom);
                    pdfPrinter.DefaultPageSettings.Margins.Right = (int)Math.Ceiling(
                        pdfPrinter.PrinterSettings.DefaultPageSettings.PaperSize.Width -
                        pdfPrinter.PrinterSettings.DefaultPageSettings.PrintableArea.Right);
                    pdfPrinter.PrinterSettings.Copies = (short)numberOfCopies;
                    var printerItems = PageRangeParser.ParseContinuousRanges(pageRange);
                    if (printerItems != null)
                    {
                        foreach (var item in printerItems)
                        {
                            pdfPrinter.Print(pdfContent, item.FromPage, item.ToPage);
                        }
                    }
                    else
                    {
                        pdfPrinter.Print(pdfContent);
                    }
                    break;
            }
        }

    }
}
