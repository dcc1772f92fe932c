/*
 * Drives a print preview window for one or more printing queues. ResetPrintPreview renders each
 * queue that has content into canvases, dispatching to the UI thread when a WPF Application
 * exists, and rebuilds one paginated Document from every canvas collected so far. The print,
 * print-with-options, fax, save-image and export commands all work on the shared _printQueues list
 * and then call TryClose, which raises RequestClose unless a batch command is in progress.
 * PreviewClose publishes which action was taken, and SetIsPreviewedDocumentPrinted writes the
 * printed flag back to the queue array given to the constructor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;
using Infrastructure.Common;
using Infrastructure.Common.Helpers;
using Infrastructure.Common.Thread;
using Infrastructure.DataContract.Enum;
using Infrastructure.Printing.Helper;
using Infrastructure.Proxy;
using Infrastructure.WPF.Extension;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Communication;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Printing;
using Pharmacy.DataContract.Reporting;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface.Scan;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Helpers.Interface;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.RichDocument;
using FileInfo = Pharmacy.Presentation.Helpers.FileInfo;
using PreviewControlLocalized = Pharmacy.Presentation.Views.Resources.PreviewControl;
using PrintPreviewViewModelLocalized = Pharmacy.Presentation.ViewModel.Resources.PrintPreviewViewModel;

namespace Pharmacy.Presentation.ViewModel
{
	public class PrintPreviewViewModel : ContainerViewModel
	{
		/// <summary>
		/// Viewer padding used by ComputeDocumentViewerWidthAndHeight: width always adds 50, the
		/// first page adds 120 to its height, and each later page adds 10 more.
		/// </summary>
		public const double HorizontalTotalPadding = 50;
		public const double VerticalTotalPadding = 120;
		public const double VerticalAdditionalPagePadding = 10;

		#region Fields

		/// <summary>
		/// Canvases from every rendered queue accumulate here, and the Document is rebuilt from the
		/// whole list each time a queue is added.
		/// </summary>
		private readonly List<Canvas> _canvas = new List<Canvas>();
		private readonly List<PrintingQueueDataContract> _printQueues = new List<PrintingQueueDataContract>();
		private readonly Lazy<IPrintPreviewHelper> _printPreviewHelper;
		private readonly Lazy<IPrintPreviewController> _printPreviewController;
		private readonly Lazy<IScannedImagesManagementViewModel> _scannedImagesManagementViewModel;
		private readonly Lazy<IPatientDataHandler> _patientDataHandler;
		private PatientDataContract _patientDataContract;
		/// <summary>
		/// Kept apart from _printQueues because that list is cleared on close, while
		/// SetIsPreviewedDocumentPrinted still needs the caller's first queue.
		/// </summary>
		private readonly PrintingQueueDataContract[] _originalPrintQueues;
		private IDocumentPaginatorSource _document;
		private double _windowWidth;
		private double _windowHeight;
		private int _numberOfCopies;
		private bool _isEmbedded;

		#endregion

		protected IPrintPreviewHelper PrintPreviewHelper => _printPreviewHelper.Value;
		private IPrintPreviewController PrintPreviewController => _printPreviewController.Value;
		public IScannedImagesManagementViewModel ScannedImagesManagementViewModel => _scannedImagesManagementViewModel.Value;
		private IPatientDataHandler PatientDataHandler => _patientDataHandler.Value;

		public bool BatchCommandInProgress { get; set; }

		#region Commands

		public DelegateCommand PrintCommand { get; set; }
		public DelegateCommand PrintWithOptionsCommand { get; set; }
		public DelegateCommand FaxCommand { get; set; }
		public DelegateCommand SaveImageCommand { get; set; }
		public DelegateCommand ExportImageCommand { get; set; }
		public bool IsFaxEnabled { get; set; }
		public bool IsSaveImageEnabled { get; set; }
		public bool IsExportImageEnabled { get; set; }
		public DelegateCommand CancelCommand { get; set; }
		public event Action RequestClose;

		#endregion
		public string WindowTitle => PrintPreviewViewModelLocalized.TitlePreview;
		private PrintPreviewAction PreviewAction { get; set; }

		public PrintPreviewViewModel(
			Func<IPrintPreviewHelper> printPreviewHelperFactory,
			Func<IPrintPreviewController> printPreviewController,
			PrintingQueueDataContract[] printQueues,
			Func<IScannedImagesManagementViewModel> scannedImagesManagementViewModel,
			Func<IPatientDataHandler> patientDataHandler)
			: base(nameof(PrintPreviewViewModel))
		{
			// Each factory is wrapped in a Lazy, so its dependency is only created the first time
			// its property is read.
			_printPreviewHelper = new Lazy<IPrintPreviewHelper>(printPreviewHelperFactory);

			_printPreviewController = new Lazy<IPrintPreviewController>(printPreviewController);

			_scannedImagesManagementViewModel = new Lazy<IScannedImagesManagementViewModel>(scannedImagesManagementViewModel);

			_patientDataHandler = new Lazy<IPatientDataHandler>(patientDataHandler);

			// Output commands need a loaded Document and a non-embedded preview; Cancel below only
			// needs the Document.
			PrintCommand = new DelegateCommand(PrintCommandExecute, () => DocumentIsLoaded() && !IsEmbedded);
			PrintWithOptionsCommand = new DelegateCommand(PrintWithOptionsCommandExecute, () => DocumentIsLoaded() && !IsEmbedded);
			FaxCommand = new DelegateCommand(FaxCommandExecute, () => DocumentIsLoaded() && IsFaxEnabled && !IsEmbedded);
			SaveImageCommand = new DelegateCommand(SaveImageCommandExecute, () => DocumentIsLoaded() && !IsEmbedded);
			ExportImageCommand = new DelegateCommand(ExportImageCommandExecute, () => DocumentIsLoaded() && !IsEmbedded);
			CancelCommand = new DelegateCommand(TryClose, DocumentIsLoaded);
			IsDocumentPrinted = false;
			_originalPrintQueues = printQueues;
			// Runs before IsFaxEnabled and the image flags are set, so the rendering it starts
			// sees their default false values.
			ResetPrintPreview(printQueues);
			if (printQueues != null)
			{
				// Fax is offered only when no queue is print-only, the fax on-demand service is
				// active and a fax type other than NoFax is configured; a null queue array leaves
				// it disabled.
				if (printQueues.All(i => !i.IsPrintableOnly))
				{
					IsFaxEnabled = ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(OnDemandService.Fax) && ViewModelFactory.ApplicationContext.GetConfiguration<FaxType>(ConfigurationProperty.FaxType) != FaxType.NoFax;
				}
			}

			// Saving and exporting need an active patient with a non-empty id; the command
			// handlers check this again before acting.
			if (ViewModelFactory.ApplicationContext.ActivePatient != null && ViewModelFactory.ApplicationContext.ActivePatient.UniqueId != Guid.Empty)
			{
				IsSaveImageEnabled = true;
				IsExportImageEnabled = true;
			}

			PreviewAction = PrintPreviewAction.None;

			// Subscribe
			EventManager.Subscribe<ApplicationInactiveEvent>(e => TryClose());
			// Opening or closing a smart popup can change IsPrintPreviewEnabled, so its binding is
			// refreshed on every change.
			ModalOverlayHelper.SmartPopupsIsOpenChanged += (s, e) => { RaisePropertyChanged(() => IsPrintPreviewEnabled); };
		}

		public bool IsPrintPreviewEnabled
		{
			// The preview is disabled while the print-with-options popup is open and for good once
			// the document has been printed.
			get { return !ModalOverlayHelper.IsSmartPopupOpen(ShellRibbonMenuSmartPopupType.PrintWithOptions) && !IsDocumentPrinted; }
		}

		public void DisposeCanvas()
		{
			// The Document is cleared before the helper memory and canvases are released, so the
			// viewer stops referring to them first.
			Document = null;
			PrintPreviewHelper.DisposeMemory();
			foreach (var c in _canvas) c.DisposeCanvas();
			_canvas.Clear();
		}

		public void ResetPrintPreview(PrintingQueueDataContract[] printQueues)
		{
			_printQueues.Clear();
			DisposeCanvas();

			if (ViewModelFactory.ApplicationContext.ActivePatient != null)
			{
				// The active patient is cloned here and later passed to the communication window
				// in SendMessage.
				_patientDataContract = ViewModelFactory.ApplicationContext.ActivePatient.Clone() as PatientDataContract;
			}

			if (printQueues != null) _printQueues.AddRange(printQueues);
			// Goes through the NumberOfCopies setter, so the first queue's count is clamped and
			// copied to every queue; for example, 40 copies becomes 31 on all queues.
			if (_printQueues.Any()) NumberOfCopies = _printQueues.First().NumberOfCopies;

			foreach (var printingQueue in _printQueues)
			{
				if (printingQueue.HasContentToPrint())
				{
					// With a WPF Application the rendering is handed to its dispatcher; otherwise
					// it runs directly on the calling thread.
					if (Application.Current != null)
					{
						Application.Current.Dispatcher.RunInUiThread(() => GenerateCanvasAndDocument(printingQueue), DispatcherPriority.Normal);
					}
					else
					{
						GenerateCanvasAndDocument(printingQueue);
					}
				}
			}
		}

		private void GenerateCanvasAndDocument(PrintingQueueDataContract printingQueue)
		{
			try
			{
				// Any exception while rendering a queue is swallowed, leaving the Document and
				// sizes as the previous queues produced them.
				_canvas.AddRange(PrintingQueueHelper.GenerateCanvas(printingQueue, ViewModelFactory.ApplicationContext.ActiveProvince));
				Document = PrintPreviewHelper.CreatePrintPreview(_canvas.ToArray());
				// Always measures the first canvas, so each rendered queue grows the height once;
				// with a 1056-high canvas and two queues the height is 1176, then 2242.
				ComputeDocumentViewerWidthAndHeight(_canvas.First());
				PrintCommand.RaiseCanExecuteChanged();
				PrintWithOptionsCommand.RaiseCanExecuteChanged();
				FaxCommand.RaiseCanExecuteChanged();
				SaveImageCommand.RaiseCanExecuteChanged();
				ExportImageCommand.RaiseCanExecuteChanged();
			}
			catch
			{
			}
		}

		private void PrintCommandExecute()
		{
			DoPrint();
		}

		private void PrintWithOptionsCommandExecute()
		{
			// The options popup is seeded with the current copy count and a page count equal to
			// the number of rendered canvases.
			var additionalData = new PrintWithOptionsAdditionalData { DefaultNumberOfCopies = NumberOfCopies, PageCount = _canvas.Count };
			var showOptionsPopupEvent = new ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<PrintWithOptionsAdditionalData, PrintWithOptionsResponse>
			{
				Show = true,
				SmartPopupType = ShellRibbonMenuSmartPopupType.PrintWithOptions,
				AdditionalData = additionalData,
				ResponseCallback = response => {
					// A null or cancelled response prints nothing; otherwise the chosen copies and
					// page range overwrite every queue before DoPrint sends them.
					if (response != null && !response.IsCancelled)
					{
						foreach(var queue in _printQueues)
						{
							queue.NumberOfCopies = response.Value.NumberOfCopies;
							queue.PageRange = response.Value.PageRange;
						}

						DoPrint();
					}
				}
			};

			EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(showOptionsPopupEvent);
		}

		private void DoPrint()
		{
			// Recorded so PreviewClose can report which action ended the preview.
			PreviewAction = PrintPreviewAction.Print;

			foreach (PrintingQueueDataContract queue in _printQueues)
			{
				PrintPreviewController.Print(queue);
			}

			// Set only after every queue has been handed to the controller, and it disables the
			// preview through IsPrintPreviewEnabled.
			IsDocumentPrinted = true;
			RaisePropertyChanged(() => IsPrintPreviewEnabled);

			TryClose();
		}

		private void FaxCommandExecute()
		{
			PreviewAction = PrintPreviewAction.SendFax;

			SendMessage();
		}

		private void SaveImageCommandExecute()
		{
			// Returns without closing the window when there is no usable active patient.
			if (ViewModelFactory.ApplicationContext.ActivePatient == null || ViewModelFactory.ApplicationContext.ActivePatient.UniqueId == Guid.Empty) { return; }
			// Only the first queue's files are attached to the patient.
			List<FileInfo> files = PrintingQueueHelper.GenerateFileInfos(_printQueues.First(), ViewModelFactory.ApplicationContext.ActiveProvince).Select(i => new FileInfo { FileInfoDataContract = i }).ToList();

			if (files.Count > 0)
			{
				// The generated files are loaded into the scanned-image manager, uploaded, and the
				// returned image ids are stored for the patient with a UTC timestamp.
				ScannedImagesManagementViewModel.RefreshScannedImageSelection(files, true, Guid.Empty, true);
				var attachedGuidImages = ScannedImagesManagementViewModel.UploadImagesCollection();
				var patientAttachedImagesDataContract = new PatientAttachedImagesDataContract
				{
					Patient = new Infrastructure.DataContract.DataContractBase(ViewModelFactory.ApplicationContext.ActivePatient.UniqueId),
					AttachedImages = attachedGuidImages.ToArray(),
					AttachedDate = DateTime.UtcNow
				};

				PatientDataHandler.InsertImages(patientAttachedImagesDataContract);
			}

			// The window closes even when no files were generated.
			TryClose();
		}

		private void ExportImageCommandExecute()
		{
			if (ViewModelFactory.ApplicationContext.ActivePatient == null || ViewModelFactory.ApplicationContext.ActivePatient.UniqueId == Guid.Empty) { return; }
			try
			{
				List<FileInfo> files = PrintingQueueHelper.GenerateFileInfos(_printQueues.First(), ViewModelFactory.ApplicationContext.ActiveProvince).Select(i => new FileInfo { FileInfoDataContract = i }).ToList();
				// Only the first generated file is exported, and only when its data bytes are
				// present.
				if (files.Count > 0 && files[0].FileInfoDataContract != null && files[0].FileInfoDataContract.FileData != null && files[0].FileInfoDataContract.FileData.Data != null)
				{
					using (var dlg = new System.Windows.Forms.SaveFileDialog
					{
						Title = PreviewControlLocalized.ExportImageButton_ToolTip,
						Filter = "Pdf Files|*.pdf",
						FilterIndex = 0,
						FileName = files[0].FileInfoDataContract.Name
					})
					{
						if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
						{
							// FileMode.Create replaces an existing file at the chosen path.
							using (FileStream stream = new FileStream(dlg.FileName, FileMode.Create, FileAccess.Write))
							{
								stream.Write(files[0].FileInfoDataContract.FileData.Data, 0, files[0].FileInfoDataContract.FileData.Data.Length);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Failures are shown in a message popup with the exception text; the window still
				// closes afterwards.
				ShowShellRibbonMenuSmartPopupEvent showMessagePopupEvent = new ShowShellRibbonMenuSmartPopupEventShowMessage
				{
					Show = true,
					SmartPopupType = ShellRibbonMenuSmartPopupType.ShowMessage,
					AdditionalData = new ShowMessageAdditionalData
					{
						Title = PreviewControlLocalized.ExportImageButton_ToolTip,
						Content = string.Format(PrintPreviewViewModelLocalized.ExportImageError, ex.Message),
						OkCommandVisible = true
					}
				};
				EventManager.Publish(showMessagePopupEvent);
			}

			TryClose();
		}

		private void SendMessage()
		{
			if (_printQueues == null || !_printQueues.Any()) return;
			PrintingQueueDataContract printQueue = _printQueues.First();
			// When the first queue carries fax entries, FaxHelper processes them and the
			// communication window is skipped.
			if (printQueue != null && printQueue.Faxes != null && printQueue.Faxes.Any())
			{
				FaxHelper.ProcessFax(printQueue.Faxes, ViewModelFactory.ApplicationContext.ActivePatient, ViewModelFactory.ApplicationContext.ActiveUser, Dispatcher, EventManager);
				TryClose();
				return;
			}
			// Otherwise each message canvas becomes one message item whose pages are rendered to
			// PNG streams; CustomFaxCoverPage is the inverse of the PrintFaxCoverPage setting.
			IEnumerable<FaxCanvasDataContract> faxCanvasList = PrintingQueueHelper.RetrieveMessageCanvasList(printQueue, true, ViewModelFactory.ApplicationContext.ActiveProvince);
			ShowCommunicationWindowEvent communicationWindowEvent = new ShowCommunicationWindowEvent
			{
				MessageItems = faxCanvasList.Select(faxCanvas => new MessageItem
				{
					RecipientName = faxCanvas.RecipientName,
					RecipientNumber = faxCanvas.RecipientNumber,
					DocumentName = faxCanvas.DocumentName,
					File = faxCanvas.PdfBinaryContent,
					StreamFiles = faxCanvas.CanvasList.Select(c => CanvasToPng.SaveCanvasToStreamAsImage(c, faxCanvas.IsLandscape)).ToList(),
					CustomFaxCoverPage = !ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.PrintFaxCoverPage),
					FaxCoverPagePriority = printQueue.FaxCoverPagePriority
				}).ToList(),
				Patient = _patientDataContract
			};
			// called in a different thread to avoid a gui thread locking problem when cancelling it through embedded mode in ehr
			TaskManager.StartNew(
				taskParameter => EventManager.Publish(taskParameter.Data),
				new TaskParameter<ShowCommunicationWindowEvent>(communicationWindowEvent));

			TryClose();
		}

		private bool DocumentIsLoaded()
		{
			return Document != null;
		}

		private void TryClose()
		{
			// Nothing happens while no handler is attached or a batch command runs, so the queues
			// stay available to later commands.
			if (RequestClose != null && !BatchCommandInProgress)
			{
				_printQueues.Clear(); // remove some of the references to canvas
				RequestClose();
			}
		}

		/// <summary>
		/// Recomputes the viewer size after each queue is rendered; the height branch depends on
		/// whether an earlier page already set it.
		/// </summary>
		private void ComputeDocumentViewerWidthAndHeight(Canvas canvas)
		{
			DocumentViewerWidth = canvas.ActualWidth + HorizontalTotalPadding;
			if (DocumentViewerHeight <= 0)
			{
				DocumentViewerHeight = canvas.ActualHeight + VerticalTotalPadding;
			}
			else
			{
				DocumentViewerHeight += canvas.ActualHeight + VerticalAdditionalPagePadding;
			}
		}

		~PrintPreviewViewModel()
		{
			// The finalizer hands off to Dispose with false.
			Dispose(false);
		}

		public void SetIsPreviewedDocumentPrinted()
		{
			if (_originalPrintQueues != null && _originalPrintQueues.Any())
			{
				// Writes to the array given to the constructor because _printQueues may already
				// have been cleared by TryClose or PreviewClose.
				_originalPrintQueues.First().IsPreviewedDocumentPrinted = IsDocumentPrinted;
			}
		}

		public void PreviewClose()
		{
			DisposeCanvas();
			_printQueues.Clear(); // remove some of the references to canvas
			// Subscribers learn whether the preview ended with Print, SendFax or None.
			EventManager.Publish(new PrintPreviewClosedEvent { Action = PreviewAction });
		}

		protected override void DisposeAdditionalComponents()
		{
			base.DisposeAdditionalComponents();
			DisposeCanvas();
			// Canvases are released before the helper itself is disposed, since DisposeCanvas
			// still calls the helper.
			PrintPreviewHelper.Dispose();
		}

		#region Properties

		public IDocumentPaginatorSource Document
		{
			get
			{
				// Access is guarded by the helper's sync object, so the Document is not read or
				// replaced while the helper holds that same lock.
				lock (PrintPreviewHelper.GetSyncObject())
				{
					return _document;
				}
			}
			set
			{
				lock (PrintPreviewHelper.GetSyncObject())
				{
					_document = value;
					// The change notification is raised inside the lock, so handlers run while the
					// lock is still held.
					RaisePropertyChanged(() => Document);
				}
			}
		}
		public double DocumentViewerWidth
		{
			get { return _windowWidth; }
			set
			{
				_windowWidth = value;
				RaisePropertyChanged(() => DocumentViewerWidth);
			}
		}
		public double DocumentViewerHeight
		{
			get { return _windowHeight; }
			set
			{
				_windowHeight = value;
				RaisePropertyChanged(() => DocumentViewerHeight);
			}
		}
		/// <summary>
		/// Copy counts are limited to the range 1 to 31.
		/// </summary>
		public int MaxNumberOfCopies { get { return 31; } }
		public int MinNumberOfCopies { get { return 1; } }
		public int NumberOfCopies
		{
			get { return _numberOfCopies; }
			set
			{
				// Setting the current value returns early, so the queues are not updated again.
				if (value == _numberOfCopies) return;

				// Values are clamped: 0 becomes 1 and 50 becomes 31, and the clamped value is then
				// pushed to every queue.
				_numberOfCopies = value > MaxNumberOfCopies ? MaxNumberOfCopies : (value < MinNumberOfCopies ? MinNumberOfCopies : value);
				foreach (var queue in _printQueues)
				{
					queue.NumberOfCopies = _numberOfCopies;
				}

				RaisePropertyChanged(() => NumberOfCopies);
			}
		}
		public bool IsDocumentPrinted { get; set; }
		public bool IsEmbedded
		{
			get { return _isEmbedded; }
			set
			{
				// Changing the embedded state re-evaluates every output command; Cancel does not
				// depend on it.
				_isEmbedded = value;
				RaisePropertyChanged(() => IsEmbedded);

				PrintCommand.RaiseCanExecuteChanged();
				PrintWithOptionsCommand.RaiseCanExecuteChanged();
				FaxCommand.RaiseCanExecuteChanged();
				SaveImageCommand.RaiseCanExecuteChanged();
				ExportImageCommand.RaiseCanExecuteChanged();
			}
		}

		#endregion
	}
}
