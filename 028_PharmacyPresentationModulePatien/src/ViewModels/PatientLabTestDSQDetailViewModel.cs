/*
 * Shows one laboratory test report in a popup. A popup-show event carrying a
 * DsqLaboratoryTestReportResponse goes through ShowPopup to LoadData, which stores the report,
 * test list and patient, and merges the report's documents into one PDF for the viewer.
 * GenerateReport runs the same merge again and passes the result through PrepareForSaveOrPrint,
 * which adds an info page, confidential footers and page numbers. The Print and Link to patient
 * file commands both send that generated PDF onward: one to the printing workflow, the other to a
 * file upload that is then attached to the active patient. Each command ends by calling
 * ClosePopup, which hides the popup and clears the document, the report and the error flag.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Infrastructure.Common.Extension;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Resources.Enum;
using Infrastructure.Image;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Interface.Printing;
using Microsoft.Practices.Prism.Commands;
using Unity;
using MigraDoc.DocumentObjectModel;
using MigraDoc.Rendering;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Pharmacy.Common;
using Pharmacy.DataContract;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Printing;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Workflow;
using Telerik.Windows.Documents.Fixed;
using Telerik.Windows.Documents.Fixed.FormatProviders.Pdf;
using Syrafen.Shared.Common;
using Syrafen.Shared.DSQ;
using Syrafen.Shared.DSQ.BusinessObjects;
using ErrorCode = Infrastructure.DataContract.Enum.ErrorCode;
using DetailViewModelsResource = Pharmacy.Presentation.Module.Patient.ViewModels.Resources.PatientLabTestDSQDetailViewModel;
using ListViewModelsResource = Pharmacy.Presentation.Module.Patient.ViewModels.Resources.PatientLabTestDSQViewModel;

// ReSharper disable CheckNamespace

#endregion

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
	/// <summary>
	/// View model that controls patient lab test DSQ information.
	/// </summary>
    public class PatientLabTestDSQDetailViewModel : CompositeViewModel
    {
        /// <summary>
        /// Deferred: the controller is built from its factory only when PatientLabTestDSQController
        /// is first read, and that instance is then reused; the data handler below works the same
        /// way.
        /// </summary>
        private readonly Lazy<IPatientLabTestDSQController> _patientLabTestDSQControllerFactory;
        private readonly Lazy<IPatientDataHandler> _patientDataHandler;
		protected IPatientLabTestDSQController PatientLabTestDSQController { get { return _patientLabTestDSQControllerFactory.Value; } }
		private IPatientDataHandler PatientDataHandler { get { return _patientDataHandler.Value; } }
	    private readonly IPrintingWorkflowProxy _printWorkflowProxy;

        /// <summary>
        /// Like the other lazy fields, the workflow controller is built only when printing first
        /// reads WorkflowClientController.
        /// </summary>
        private readonly Lazy<IWorkflowClientController> _workflowClientControllerFactory;
        private IWorkflowClientController WorkflowClientController { get { return _workflowClientControllerFactory.Value; } }


		public DelegateCommand OkCommand { get; private set; }
        public DelegateCommand PrintCommand { get; private set; }
        public DelegateCommand LinkToPatientFileCommand { get; private set; }

        /// <summary>
        /// Set by LoadData from the response. Every patient binding reads it with null propagation,
        /// so they return null until a response with a patient is loaded.
        /// </summary>
        private DsqPatient _patient;
		/// <summary>
		/// Holds the report whose documents are merged both for the viewer and again for printing
		/// and upload; ClosePopup clears it.
		/// </summary>
		private DsqLaboratoryTestReport _dsqLaboratoryTestReport;
        private DsqLaboratoryTestList _dsqLaboratoryTestList;
        /// <summary>
        /// Set by Merge when a merge fails with an unexpected exception, and reset at the start of
        /// each Merge and by ClosePopup. NoDocumentInReportString reads it to choose the error text
        /// over the no-document text.
        /// </summary>
        private bool _currentPdfDocumentHasError;

        /// <summary>
        /// Takes factories instead of instances and wraps each in a Lazy, so each dependency is
        /// created once, on first access through its property.
        /// </summary>
        public PatientLabTestDSQDetailViewModel(Func<IPatientLabTestDSQController> patientLabTestDSQControllerFactory,
            Func<IPatientDataHandler> patientDataHandler, IPrintingWorkflowProxy printWorkflowProxy, Func<IWorkflowClientController> workflowClientControllerFactory)
            : base(typeof(PatientLabTestDSQDetailViewModel).Name)
        {
            _patientLabTestDSQControllerFactory = new Lazy<IPatientLabTestDSQController>(patientLabTestDSQControllerFactory);
            _patientDataHandler = new Lazy<IPatientDataHandler>(patientDataHandler);
            _workflowClientControllerFactory = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);

			_printWorkflowProxy = printWorkflowProxy;

			OkCommand = new DelegateCommand(OkCommandExecute);
            PrintCommand = new DelegateCommand(PrintCommandExecute, PrintCommandCanExecute);
            LinkToPatientFileCommand = new DelegateCommand(LinkToPatientFileCommandExecute, LinkToPatientFileCommandCanExecute);

            #pragma warning disable 618
            // When the application goes inactive, the popup closes the same way the OK command
            // closes it.
            EventManager.Subscribe<ApplicationInactiveEvent>(appState => OkCommandExecute());
            // Every popup-show event reaches ShowPopup, which ignores events that are not aimed at
            // this popup.
            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(ShowPopup);
            #pragma warning restore 618
        }

        /// <summary>
        /// Fills the view model from a response; a null response sets all three fields to null. The
        /// viewer document is set only when the report's documents merge successfully, so after a
        /// failed merge the flag set by Merge makes NoDocumentInReportString show the error text.
        /// </summary>
        private void LoadData(DsqLaboratoryTestReportResponse dsqLaboratoryTestReportResponse)
        {
	        _dsqLaboratoryTestReport = dsqLaboratoryTestReportResponse?.Report;
            _dsqLaboratoryTestList = dsqLaboratoryTestReportResponse?.LabTest;
            _patient = dsqLaboratoryTestReportResponse?.Patient;

            if (_dsqLaboratoryTestReport != null)
            {
                // Merge can throw a DsqException for an unsupported media type, and that exception
                // is not caught here.
                var mergedDocument = Merge(_dsqLaboratoryTestReport.Documents);
                if (mergedDocument != null)
                {
                    // Merge returns its result base64-encoded in Donnees, so it is decoded back to
                    // bytes for the viewer.
                    var pdfBytes = Convert.FromBase64String(mergedDocument.Donnees);
                    CurrentPdfDocument = new PdfDocumentSource(new MemoryStream(pdfBytes));
                }
            }

            // An empty property name signals that all properties changed, which refreshes every
            // patient and report field at once, including NoDocumentInReportString.
            RaisePropertyChanged(string.Empty);
        }

        /// <summary>
        /// Publishes a hide event for this popup type and drops the viewer document; setting
        /// CurrentPdfDocument to null also disables Print and Link through its setter. _patient and
        /// _dsqLaboratoryTestList stay as they are until the next LoadData replaces them.
        /// </summary>
        private void ClosePopup()
        {
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent {Show = false, SmartPopupType = ShellRibbonMenuSmartPopupType.PatientLabTestDSQDetail });

            CurrentPdfDocument = null;
	        _dsqLaboratoryTestReport = null;
            _currentPdfDocumentHasError = false;
        }

        #region OK command

        [ValidationErrorHandling]
        protected virtual void OkCommandExecute()
        {
            ClosePopup();
        }

        #endregion

        #region Print command

        /// <summary>
        /// Printing is possible only while a merged document is shown in the viewer.
        /// </summary>
        protected bool PrintCommandCanExecute()
        {
            return CurrentPdfDocument != null;
        }

        [ValidationErrorHandling]
        protected virtual void PrintCommandExecute()
        {
            // The printed PDF comes from GenerateReport, which merges the report's documents again
            // and adds the info page and footers; it does not come from the viewer document. The
            // history description is read from both the English and the French resources, and the
            // printer comes from the LaboratoryResultsReportPrinterName property.
            _printWorkflowProxy.ExecutePrinting(WorkflowClientController.CurrentMasterWorkflowDataContext.MasterIdentifier, new PrintingPdfParamDataContract
                                                                                                            {
                                                                                                                TemplateType = PrintingTemplateType.PatientLabTestDSQ,
                                                                                                                EventHistoryDescription = new StringDataContract(PrintingTemplateTypeExtraDescription.ResourceManager.GetString("PatientLabTestDSQ", StringDataContract.EnglishCultureInfo), PrintingTemplateTypeExtraDescription.ResourceManager.GetString("PatientLabTestDSQ", StringDataContract.FrenchCultureInfo)),
                                                                                                                Patient = new DataContractBase(ViewModelFactory.ApplicationContext.ActivePatient.UniqueId),
                                                                                                                NumberOfCopies = 1,
                                                                                                                PdfByte = GenerateReport(),
                                                                                                                PrinterProperty = ConfigurationProperty.LaboratoryResultsReportPrinterName
                                                                                                            }, false, true);

            // The popup closes once printing has been requested.
            ClosePopup();
        }

        #endregion

        #region Link to patient file command

        protected bool LinkToPatientFileCommandCanExecute()
        {
            return CurrentPdfDocument != null;
        }

        [ValidationErrorHandling]
        protected virtual void LinkToPatientFileCommandExecute()
        {
            // Repeats the CanExecute condition, so a direct call without a document uploads
            // nothing and only closes the popup.
            if (CurrentPdfDocument != null)
            {
                // Uploads the same annotated PDF that printing uses, named after ReportTitle with
                // a .PDF extension and stamped with the current UTC time.
                var fileUploadMessageContract = FileUpload.GetImageForUpload(new PartialFileInfo {CreationTime = DateTime.UtcNow, Extension = ".PDF", Name = ReportTitle}, GenerateReport());

                if(fileUploadMessageContract != null)
                {
                    var response = PatientLabTestDSQController.UploadReport(fileUploadMessageContract);

                    if (response != null)
                    {
                        // Only a response carrying a thumbnail identifier leads to an attachment;
                        // otherwise the upload result goes unused and the popup simply closes.
                        if (response.ThumbnailGuid.HasValue)
                        {
                            //Attach the document
                            var patientAttachedImagesDataContract = new PatientAttachedImagesDataContract
                            {
                                Patient = new DataContractBase(ViewModelFactory.ApplicationContext.ActivePatient.UniqueId),
                                AttachedImages = new[] { response.ThumbnailGuid.Value },
                                AttachedDate = DateTime.UtcNow
                            };

                            // Links the uploaded file to the active patient, then publishes a
                            // refresh event keyed by that patient's id.
                            PatientDataHandler.InsertImages(patientAttachedImagesDataContract);

                            //Refresh patient section
                            EventManager.PublishToKeyIdentifier(new PatientRefreshImageEvent(), ViewModelFactory.ApplicationContext.ActivePatient.UniqueId);
                        }
                    }
                }
            }

            // Reached on every path that does not throw, whether or not anything was uploaded or
            // attached.
            ClosePopup();
        }

        #endregion

        #region Bindings

        private PdfDocumentSource _currentPdfDocument;
        public PdfDocumentSource CurrentPdfDocument
        {
            get
            {
                return _currentPdfDocument;
            }
            set
            {
	            // Assigning the same instance again raises no notifications.
	            if (_currentPdfDocument == value)
		            return;

				_currentPdfDocument = value;

                // Both commands test this property in CanExecute, so they are told to re-query
                // whenever it changes.
                RaisePropertyChanged(() => CurrentPdfDocument);
                PrintCommand.RaiseCanExecuteChanged();
                LinkToPatientFileCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Has three outcomes: the error text when the last merge failed, the no-document text when
        /// nothing is shown, and null while a document is displayed.
        /// </summary>
        public string NoDocumentInReportString
        {
            get
            {
                if (_currentPdfDocumentHasError)
                {
                    return ListViewModelsResource.ErrorReport;
                }

                return _currentPdfDocument == null ? ListViewModelsResource.NoDocumentInReport : null;
            }
        }

        public string PatientName
        {
            get { return _patient?.Nom; }
        }

        public string PatientFirstName
        {
            get { return _patient?.Prenom; }
        }

        public string PatientDateBirth
        {
            // Formatted with the active culture each time it is read; it is null when no patient
            // is loaded.
            get { return _patient?.DateNaissance.GetLocalizedDate(new CultureInfo(ViewModelFactory.ApplicationContext.ActiveCultureName)); }
        }

        public string PatientSex
        {
            get { return _patient?.Sexe; }
        }

        public string PatientHealthCareNumber
        {
            get { return _patient?.NoAssuranceMaladie; }
        }

        /// <summary>
        /// Uses the same active-culture formatting as PatientDateBirth, but with both date and
        /// time.
        /// </summary>
        public string DateTimeSampling
        {
            get { return _dsqLaboratoryTestReport?.DateHeurePrelevement.GetLocalizedDateTime(new CultureInfo(ViewModelFactory.ApplicationContext.ActiveCultureName)); }
        }

        public string ReportTitle
        {
            get { return _dsqLaboratoryTestReport?.Description; }
        }

        public string RequestStatus
        {
            get { return _dsqLaboratoryTestReport?.StatutRequeteSelonLangue; }
        }

        /// <summary>
        /// Tri-state: true gives Abnormal, false gives Normal, and a missing test list or an
        /// indicator that is neither true nor false gives Undefined.
        /// </summary>
        public string NormalAbnormal
        {
            get
            { return _dsqLaboratoryTestList?.IndicateurAnormalite == true ? DetailViewModelsResource.Abnormal : _dsqLaboratoryTestList?.IndicateurAnormalite == false ? DetailViewModelsResource.Normal : DetailViewModelsResource.Undefined; }
        }

        /// <summary>
        /// Unlike NormalAbnormal, this treats the undefined case as not abnormal.
        /// </summary>
        public bool IsAbnormal
        {
            get { return _dsqLaboratoryTestList?.IndicateurAnormalite == true; }
        }

        public string PrescribingProfessional
        {
            // Concatenation treats nulls as empty strings, so with no report this yields a single
            // space, and with only a last name it yields a leading space.
            get { return _dsqLaboratoryTestReport?.PrescriptorFirstName + " " + _dsqLaboratoryTestReport?.PrescriptorLastName; }
        }

        public string RequestNumber
        {
            get { return _dsqLaboratoryTestReport?.IdRequete; }
        }

        public string LaboratoryName
        {
            get { return _dsqLaboratoryTestReport?.LaboratoryName; }
        }

		#endregion

		#region Private

        /// <summary>
        /// Combines all documents of a report into one PDF, in list order, and returns it
        /// base64-encoded in Donnees. The Title is the comma-joined titles, so titles A and B give
        /// "A, B". A null list returns null with the error flag cleared. An unsupported media type
        /// throws DsqException to the caller. Any other failure is logged, sets
        /// _currentPdfDocumentHasError and returns null.
        /// </summary>
        public DsqLaboratoryTestReportDocument Merge(List<DsqLaboratoryTestReportDocument> documentsToMerge)
        {
            // Cleared first, so a successful merge removes an error flag left by an earlier merge.
            _currentPdfDocumentHasError = false;

            if (documentsToMerge == null)
            {
                return null;
            }

            var builtDocument = new DsqLaboratoryTestReportDocument
            {
                Title = documentsToMerge.Select(d => d.Title).Join(", "),
                MediaType = "application/pdf"
            };

            try
            {
                using (var pdfDocument = new PdfDocument())
                {
                    foreach (var documentToMerge in documentsToMerge)
                    {
                        // Media types are compared exactly and case-sensitively, so any other
                        // spelling falls through to the exception branch.
                        if (documentToMerge.MediaType == "application/pdf")
                        {
                            var documentToMergeBytes = Convert.FromBase64String(documentToMerge.Donnees);

                            // Pages can only be copied into another PdfSharp document from a
                            // document opened in Import mode.
                            using (MemoryStream msPdf = new MemoryStream(documentToMergeBytes))
                            using (PdfDocument importedPdf = PdfReader.Open(msPdf, PdfDocumentOpenMode.Import))
                            {
                                for (int pageIndex = 0; pageIndex < importedPdf.PageCount; pageIndex++)
                                {
                                    pdfDocument.AddPage(importedPdf.Pages[pageIndex]);
                                }
                            }
                        }
                        else if (documentToMerge.MediaType == "text/plain")
                        {
                            // Plain text is laid out on a Letter-size MigraDoc page in 10-point
                            // Courier New, rendered to PDF, and then imported page by page like a
                            // PDF document.
                            var secureDocument = new Document { UseCmykColor = true };
                            var sectionSecureDocument = secureDocument.AddSection();
                            sectionSecureDocument.PageSetup.LeftMargin = 10;
                            sectionSecureDocument.PageSetup.TopMargin = 10;
                            sectionSecureDocument.PageSetup.RightMargin = 10;
                            sectionSecureDocument.PageSetup.BottomMargin = 40;
                            sectionSecureDocument.PageSetup.PageFormat = PageFormat.Letter;
                            var statementParagraph = sectionSecureDocument.AddParagraph();
                            statementParagraph.Format.Font = new Font("Courier New", 10);

                            var documentToMergeLines = documentToMerge.Donnees.Split('\n');
                            for (var lineIndex = 0; lineIndex < documentToMergeLines.Length; lineIndex++)
                            {
                                // Lines under 100 characters get non-breaking spaces, so the
                                // renderer cannot wrap them at spaces; longer lines keep normal
                                // spaces and may wrap within the page width.
                                if (documentToMergeLines[lineIndex].Length < 100)
                                {
                                    documentToMergeLines[lineIndex] = documentToMergeLines[lineIndex].Replace(' ', '\u00A0');
                                }
                            }
                            // The lines are rejoined with '\n' into a single paragraph, so page
                            // breaks come only from MigraDoc's layout.
                            statementParagraph.AddFormattedText(documentToMergeLines.Join("\n"));

                            var pdfDocumentRenderer = new PdfDocumentRenderer { Document = secureDocument };
                            pdfDocumentRenderer.RenderDocument();
                            var stream = new MemoryStream();
                            pdfDocumentRenderer.PdfDocument.Save(stream);
                            // The rendered document is saved to memory and reopened in Import
                            // mode, because pages can only be copied from a document opened that
                            // way.
                            using (PdfDocument importedPdf = PdfReader.Open(stream, PdfDocumentOpenMode.Import))
                            {
                                for (var pageIndex = 0; pageIndex < importedPdf.PageCount; pageIndex++)
                                {
                                    pdfDocument.AddPage(importedPdf.Pages[pageIndex]);
                                }
                            }
                            stream.Close();
                        }
                        else if (
                            documentToMerge.MediaType == "image/jpeg"
                            || documentToMerge.MediaType == "image/gif"
                            || documentToMerge.MediaType == "image/png"
                            || documentToMerge.MediaType == "image/tiff")
                        {
                            var documentToMergeBytes = Convert.FromBase64String(documentToMerge.Donnees);

                            using (var msImage = new MemoryStream(documentToMergeBytes))
                            {
                                // Each image gets its own new Letter page with no trim margins and
                                // is drawn 10 points from the top left.
                                var page = pdfDocument.AddPage();
                                page.Size = PageSize.Letter;
                                page.TrimMargins.All = new XUnit(0);
                                using (var gfx = XGraphics.FromPdfPage(page))
                                using (var image = XImage.FromStream(msImage))
                                {
                                    image.Interpolate = false;

                                    // Pixel sizes are used directly as point sizes, so an image
                                    // that fits is drawn at one point per pixel.
                                    var imageheight = image.PixelHeight;
                                    var imagewidth = image.PixelWidth;

                                    // The scale factor is the smaller of the width and height fits
                                    // inside a 10-point border. On a 612 by 792 point Letter page,
                                    // a 1200 by 900 pixel image gives min(592/1200, 772/900) =
                                    // 0.493, so it is drawn at 592 by 444 points.
                                    var ratio = Math.Min((page.Width.Point - 20) / image.PixelWidth, (page.Height.Point - 20) / image.PixelHeight);
                                    // Images are only shrunk, never enlarged: a 300 by 200 image
                                    // gives a ratio above 1 and keeps its 300 by 200 size.
                                    if (ratio < 1)
                                    {
                                        imageheight = Convert.ToInt32(image.PixelHeight * ratio);
                                        imagewidth = Convert.ToInt32(image.PixelWidth * ratio);
                                    }
                                    gfx.DrawImage(image, new XRect(10, 10, imagewidth, imageheight));
                                }
                            }
                        }
                        else
                        {
                            // Stops the whole merge; the DsqException catch below rethrows it
                            // without logging, so it reaches the caller of Merge.
                            throw new DsqException("Type de document non reconnu pour la fusion PDF: " + documentToMerge.MediaType);
                        }
                    }

                    using (var memStream = new MemoryStream())
                    {
                        // MemoryStream.ToArray still returns the bytes after Save has closed the
                        // stream, so the encoding below reads the complete document.
                        pdfDocument.Save(memStream, true);
                        pdfDocument.Close();
                        builtDocument.Donnees = Convert.ToBase64String(memStream.ToArray());
                    }
                }
            }
            catch (DsqException)
            {
                throw;
            }
            catch (Exception e)
            {
                // Any other failure, such as invalid base64 or an unreadable PDF or image, is
                // logged with DsqMergeReportError and becomes a null result with the error flag
                // set. LoadData and GenerateReport both treat that null as no document.
                ViewModelFactory.ViewModelContainer.Resolve<IApplicationLogger>().LogError(e, ErrorCode.DsqMergeReportError, ViewModelFactory.UserContextManager.Current);
                _currentPdfDocumentHasError = true;
                return null;
            }

            return builtDocument;
        }

        /// <summary>
        /// Builds the printable PDF: an optional info page first, then every page of report, then a
        /// footer on every output page. The footer has a confidential line, a printed-on/at/by line
        /// for userName, and an optional page counter. Returns the saved bytes; report must hold a
        /// readable PDF.
        /// </summary>
        private byte[] PrepareForSaveOrPrint(string userName, byte[] report, bool addPageCount, bool withInfoPage)
        {
            using (var outputPDFDocument = new PdfDocument())
            {
                using (var ms = new MemoryStream(report))
                using (var inputDocument = PdfReader.Open(ms, PdfDocumentOpenMode.Import))
                {
                    if (withInfoPage)
                    {
                        // The info page is plain text from GetInfoPage in 10-point Courier New,
                        // wrapped by XTextFormatter inside a rectangle that starts 10 points from
                        // the top left.
                        var xmlInfoPage = outputPDFDocument.AddPage();
                        xmlInfoPage.Size = PageSize.Letter;
                        xmlInfoPage.TrimMargins.All = new XUnit(0);
                        using (var xmlInfoPageGfx = XGraphics.FromPdfPage(xmlInfoPage))
                        {
                            var tf = new XTextFormatter(xmlInfoPageGfx);
                            tf.DrawString(GetInfoPage(), new XFont("Courier New", 10, XFontStyleEx.Regular), XBrushes.Black, new XRect(10, 10, xmlInfoPage.Width.Point - 10, xmlInfoPage.Height.Point - 10), XStringFormats.TopLeft);
                        }
                    }

                    //Append pages from original document
                    for (int i = 0; i < inputDocument.PageCount; ++i)
                    {
                        outputPDFDocument.AddPage(inputDocument.Pages[i]);
                    }

                    var font = new XFont("Courier New", 8);
                    var brush = XBrushes.Black;
                    var pageCount = inputDocument.PageCount.ToString();
                    var yPosition = 22;

                    //Annotate each page
                    for (int i = 0; i < outputPDFDocument.PageCount; ++i)
                    {
                        PdfPage pdfPage = outputPDFDocument.Pages[i];
                        // The footer starts at 2% of the page width: a 612-point page gives 12.24,
                        // rounded to 12.
                        var xPosition = Convert.ToInt32(0.02 * pdfPage.Width.Point);
                        using (XGraphics graph = XGraphics.FromPdfPage(pdfPage))
                        {
                            // Footer baselines sit 32 and 22 points above the page bottom: the
                            // confidential line at Height - 22 - 10 and the printed line at Height
                            // - 22.
                            graph.DrawString(DetailViewModelsResource.ConfidentialPrinting, font, brush, xPosition, pdfPage.Height.Point - yPosition - 10, XStringFormats.BaseLineLeft);
                            // The date and time come from the local clock and are formatted with
                            // the active culture.
                            graph.DrawString(
                                string.Format(DetailViewModelsResource.PrintedOnAtBy, DateTime.Today.GetLocalizedDate(new CultureInfo(ViewModelFactory.ApplicationContext.ActiveCultureName)), DateTime.Now.GetLocalizedTime(new CultureInfo(ViewModelFactory.ApplicationContext.ActiveCultureName)), userName)
                                , font, brush, xPosition, pdfPage.Height.Point - yPosition, XStringFormats.BaseLineLeft);

                            // The counter uses the output page count, so the info page is counted
                            // too. A three-page report with the info page shows Page: 1/4 through
                            // Page: 4/4, right-aligned 10 points from the right edge.
                            if (addPageCount)
                                graph.DrawString(string.Format("Page: {0}/{1}", (i + 1), outputPDFDocument.PageCount), font, brush, Convert.ToInt32(pdfPage.Width.Point) - 10, pdfPage.Height.Point - yPosition, XStringFormats.BaseLineRight);
                        }
                    }
                }

                using (MemoryStream stream = new MemoryStream())
                {
                    outputPDFDocument.Save(stream);
                    return stream.ToArray();
                }
            }
        }

        /// <summary>
        /// Builds the info page text: the disclaimer, then a patient block and a report block. Each
        /// block is a heading followed by resource-formatted lines indented five spaces, taken from
        /// the same properties the view binds to. Missing data shows as empty values, because those
        /// properties return null and string.Format renders null as empty.
        /// </summary>
        private string GetInfoPage()
        {
            var infoPage = DetailViewModelsResource.DSQDisclaimer;
            infoPage += Environment.NewLine;

            infoPage += Environment.NewLine;
            infoPage += DetailViewModelsResource.PatientInformations;
            infoPage += Environment.NewLine;
            infoPage += "     " + string.Format(DetailViewModelsResource.PatientName, PatientName);
            infoPage += Environment.NewLine;
            infoPage += "     " + string.Format(DetailViewModelsResource.PatientFirstName, PatientFirstName);
            infoPage += Environment.NewLine;
            infoPage += "     " + string.Format(DetailViewModelsResource.PatientBirthDate, PatientDateBirth);
            infoPage += Environment.NewLine;
            infoPage += "     " + string.Format(DetailViewModelsResource.PatientGender, PatientSex);
            infoPage += Environment.NewLine;
            infoPage += "     " + string.Format(DetailViewModelsResource.PatientHealthCareNumber, PatientHealthCareNumber);
            infoPage += Environment.NewLine;

            infoPage += Environment.NewLine;
            infoPage += DetailViewModelsResource.ReportInformations;
            infoPage += Environment.NewLine;
            infoPage += "     " + string.Format(DetailViewModelsResource.SamplingDate, DateTimeSampling);
            infoPage += Environment.NewLine;
            infoPage += "     " + string.Format(DetailViewModelsResource.ReportTitle, ReportTitle);
            infoPage += Environment.NewLine;
            infoPage += "     " + string.Format(DetailViewModelsResource.RequestStatus, RequestStatus);
            infoPage += Environment.NewLine;
            infoPage += "     " + string.Format(DetailViewModelsResource.PrescribingProfessional, PrescribingProfessional);
            infoPage += Environment.NewLine;
            infoPage += "     " + string.Format(DetailViewModelsResource.RequestNumber, RequestNumber);
            infoPage += Environment.NewLine;
            infoPage += "     " + string.Format(DetailViewModelsResource.NormalAbnormal, NormalAbnormal);
            infoPage += Environment.NewLine;
            infoPage += "     " + string.Format(DetailViewModelsResource.LaboratoryName, LaboratoryName);
            return infoPage;
        }

        /// <summary>
        /// Merges the current report's documents again and passes the result to
        /// PrepareForSaveOrPrint with page numbers and the info page, signed with the current
        /// user's health professional full name. Returns null when there is no report or the merge
        /// fails; a DsqException from Merge propagates.
        /// </summary>
        private byte[] GenerateReport()
        {
            if (_dsqLaboratoryTestReport != null)
            {
                var mergedDocument = Merge(_dsqLaboratoryTestReport.Documents);
                if (mergedDocument != null)
                {
                    return PrepareForSaveOrPrint(ViewModelFactory.ApplicationContext.CurrentApplicationUserDataContract.HealthProfessionalFullName, Convert.FromBase64String(mergedDocument.Donnees), true, true);
                }
            }
            return null;
        }

        /// <summary>
        /// Reacts only to show events for this popup type. The data comes from the generic event
        /// subtype; a plain event of the right type yields null data, which LoadData turns into an
        /// empty view.
        /// </summary>
        private void ShowPopup(ShowShellRibbonMenuSmartPopupEvent e)
		{
	        if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.PatientLabTestDSQDetail)
	        {
		        var additionalData = (e as ShowShellRibbonMenuSmartPopupEventWithData<DsqLaboratoryTestReportResponse>)?.AdditionalData;
		        LoadData(additionalData);
	        }
		}

		#endregion
	}
}
