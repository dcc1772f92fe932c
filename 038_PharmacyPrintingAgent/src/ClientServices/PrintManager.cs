/*
 * Sends one queued print job to a local printer by content type: canvas markup, HTML or binary
 * PDF. StartPrintingJob drops a job that carries neither text nor PDF content. It then looks up
 * printer settings from the job's print server, logical printer name and template type, and hands
 * off to one private method per content type. Each of these first passes its input to
 * SavePrintDocumentHelper, then prints through the print worker or a PdfPrinter. The worker,
 * visual helper and settings manager are created on first use, not when the manager is built.
 */
using Infrastructure.Printing.Interface;
using Pharmacy.DataContract.Printing;
using Pharmacy.PrintingAgent.Helper;
using Pharmacy.PrintingAgent.Interface;
using Pharmacy.RichDocument;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Pharmacy.DataContract.Printing.Enum;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF.Extension;

namespace Pharmacy.PrintingAgent.ClientServices
{
    public class PrintManager : IPrintManager
    {
        /// <summary>
        /// Each Lazy runs its factory at most once, on the first read of the matching property
        /// below, so a job that returns early never builds the services it skips.
        /// </summary>
        private readonly Lazy<IPrintWorker> _printWorker;
        private readonly Lazy<IVisualHelper> _visualHelper;
        private readonly Lazy<IPrintSettingsManager> _printSettingsManager;

        private IPrintWorker PrintWorker => _printWorker.Value;
        private IVisualHelper VisualHelper => _visualHelper.Value;
        private IPrintSettingsManager PrintSettingsManager => _printSettingsManager.Value;


        public PrintManager(Func<IPrintWorker> printWorker, Func<IVisualHelper> visualHelper, Func<IPrintSettingsManager> printSettingsManager)
        {
            _printWorker = new Lazy<IPrintWorker>(printWorker);
            _visualHelper = new Lazy<IVisualHelper>(visualHelper);
            _printSettingsManager = new Lazy<IPrintSettingsManager>(printSettingsManager);
        }

        public void StartPrintingJob(PrintingQueueDataContract printingQueue)
        {
            // A job passes this check if either list has an item; the content type chosen below
            // decides which list is then read.
            if ((printingQueue?.PrintableContents == null || !printingQueue.PrintableContents.Any()) && 
                (printingQueue?.BinaryPdfContents == null || !printingQueue.BinaryPdfContents.Any()))
            {
                return;
            }

            var printerSettings = PrintSettingsManager.GetPrinterSettings(printingQueue.PrintServer, printingQueue.PrinterLogicalName, printingQueue.TemplateType);
            if (printerSettings != null)
            {
                // Content types without a case fall through the switch and print nothing.
                switch (printingQueue.ContentType)
                {
                    case PrintingContentType.Canvas:
                        PrintCanvas(printingQueue.PrintableContents, printerSettings, printingQueue.NumberOfCopies, printingQueue.PageRange,
                            printingQueue.BarCodeType, printingQueue.PrintingOrientation, printingQueue.PreventPrintingToTheEdge);
                        break;
                    case PrintingContentType.WebHtml:
                        // The as-cast yields null when the queue object is not a
                        // PrintHtmlParamDataContract, and that null is passed on to PrintHtml.
                        var printHtmlParam = printingQueue as PrintHtmlParamDataContract;
                        PrintHtml(printingQueue.PrintableContents, printerSettings, printHtmlParam, printingQueue.PdfPrintingMode);
                        break;
                    case PrintingContentType.Pdf:
                        PrintPdf(printingQueue.BinaryPdfContents, printerSettings, printingQueue.NumberOfCopies, printingQueue.PageRange, printingQueue.PdfPrintingMode);
                        break;
                }
            }
            else
            {
                // Missing printer settings end the job with an exception, unlike the empty-content
                // check above, which returns quietly.
                throw new Exception("Printer could not be found on local workstation.");
            }
        }
        private void PrintCanvas(IEnumerable<string> printableContents, IPrintSettings printerSettings, int numberOfCopies, string pageRange, BarCodeType barCodeType, PrintingOrientation? printingOrientation, bool preventPrintingToTheEdge = false)
        {
            SavePrintDocumentHelper.SaveXaml(printableContents);

            var canvasList = printableContents.Select(printableContent => VisualHelper.GetCanvas(printableContent, barCodeType)).ToList();
            SavePrintDocumentHelper.SaveCanvas(canvasList);
            // The page range is parsed against the canvas count and yields the canvas indices
            // printed below.
            var validPageRanges = PageRangeParser.ParsePageRange(pageRange, canvasList.Count);
            // Copies are the outer loop, so output is collated: two copies of indices 0 and 1
            // print as 0, 1, 0, 1, each as its own one-copy worker call.
            for (var i = 0; i < numberOfCopies; i++)
            {
                foreach (var index in validPageRanges)
                {
                    PrintWorker.PrintCanvas(canvasList[index], printerSettings, 1, printingOrientation, preventPrintingToTheEdge);
                }
            }

            // Canvases are disposed only after every copy has printed, since each copy reuses the
            // same canvas objects.
            foreach (var canvas in canvasList)
            {
                canvas.DisposeCanvas();
            }

            canvasList.Clear();
        }
        private void PrintHtml(IEnumerable<string> printableContents, IPrintSettings printerSettings, PrintHtmlParamDataContract printParam, PdfPrintingMode pdfPrintingMode)
        {
            SavePrintDocumentHelper.SaveHtml(printableContents);
            foreach (var printableContent in printableContents)
            {
                // The copies come from printParam: the worker is asked for a single copy.
                PrintWorker.PrintHtml(printableContent, printerSettings, 1, printParam, pdfPrintingMode);
            }
        }
        private void PrintPdf(IEnumerable<BinaryPdfContentDataContract> printableContents, IPrintSettings printerSettings, int numberOfCopies, string pageRange, PdfPrintingMode pdfPrintingMode)
        {
            SavePrintDocumentHelper.SavePdf(printableContents.Select(i => i.BinaryPdfContents).ToList());
            var pdfPrinter = new PdfPrinter();
            foreach (var printableContent in printableContents)
            {
                
                // Each document gets the full copy count and page range, and a document flagged
                // UseTelerik prints in Telerik mode whatever mode the job requests.
                pdfPrinter.Print(printableContent.BinaryPdfContents, printerSettings.PrimaryPrintQueue.Name, numberOfCopies, pageRange, printableContent.UseTelerik ? PdfPrintingMode.Telerik : pdfPrintingMode);
            }
        }
    }
}
