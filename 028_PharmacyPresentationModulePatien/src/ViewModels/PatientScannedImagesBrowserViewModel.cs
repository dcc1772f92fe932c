/*
 * Shows and manages the scanned files attached to a patient, on top of the shared scanned-images
 * browser. Selecting a patient clears CurrentBinding and advances a load generation under one
 * lock, then asks the patient controller for the attached files; the callback merges results only
 * if its generation is still the latest. Consent images are fetched the same way and merged
 * without duplicating UniqueIds. Save and delete send the active patient and file ids to the
 * patient data handler. Printing loads file data on demand and passes it to the printing workflow
 * proxy, and both navigation overrides throw.
 */
using Infrastructure.Common.Exception;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Resources.Enum;
using Infrastructure.Workflow.Client.Interface.Printing;
using Pharmacy.DataContract;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.File.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Printing;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Container.Interface.Scan;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.Helpers.Interface;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.Workflow;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    [TypeConverter(typeof(ViewModelConverter<PatientScannedImagesBrowserViewModel, IPatientScannedImagesBrowserViewModel>))]
    public class PatientScannedImagesBrowserViewModel : ScannedImagesBrowserViewModel, IPatientScannedImagesBrowserViewModel
    {
        /// <summary>
        /// Wrapping the factories in Lazy means each factory runs only on the first read of
        /// PatientDataHandler or PatientController, and then at most once.
        /// </summary>
        private readonly Lazy<IPatientDataHandler> _patientDataHandler;
        private readonly Lazy<IPatientController> _patientController;
        private readonly IPrintingWorkflowProxy _printingWorkflowProxy;
        private IPatientDataHandler PatientDataHandler
        {
            get { return _patientDataHandler.Value; }
        }

        private IPatientController PatientController
        {
            get
            {
                return _patientController.Value;
            }
        }

        #region Attributes
        /// <summary>
        /// Guards CurrentBinding and _loadGeneration together, because async callbacks can read and
        /// replace the binding while a new patient selection is clearing it.
        /// </summary>
        private readonly object _currentBindingLock = new object();
        /// <summary>
        /// Incremented once per accepted patient selection, and each request's callback keeps the
        /// value it started with. For example, selecting A sets it to 1 and selecting B sets it to
        /// 2, so A's late callback, which carries 1, is discarded.
        /// </summary>
        private int _loadGeneration;
        #endregion

        #region Constructor
        /// <summary>
        /// Passes the class name and ModuleType.Patient to the base class. The patient handler and
        /// controller factories are kept lazy, while the printing proxy is stored as given.
        /// </summary>
        public PatientScannedImagesBrowserViewModel(Func<IPatientDataHandler> patientDataHandler, Func<IFileImageHelper> fileImageHelperFactory, Func<IScannedImagesBrowserController> controllerFactory, Func<IPatientController> patientControllerFactory, IPrintingWorkflowProxy printingWorkflowProxy,
                                                    Func<IWorkflowClientController> workflowClientControllerFactory, Func<IScannedImagesWindowManager> scannedImagesWindowManager)
            : base(fileImageHelperFactory, controllerFactory, typeof(PatientScannedImagesBrowserViewModel).Name, ModuleType.Patient, workflowClientControllerFactory, scannedImagesWindowManager)
        {
            _patientDataHandler = new Lazy<IPatientDataHandler>(patientDataHandler);
            _patientController = new Lazy<IPatientController>(patientControllerFactory);
            _printingWorkflowProxy = printingWorkflowProxy;
        }
        #endregion

        #region Public
        protected void PatientSelectionChangedEventRaised(DataContractBase patient)
        {
            // A null patient or an empty id returns early, so the current binding and generation
            // stay unchanged.
            if (patient == null || patient.UniqueId.Equals(Guid.Empty))
            {
                return;
            }

            // Clears the previous patient's images before the async load starts, under the same
            // lock the callbacks use, so results for the new patient are never merged into the old
            // list; a new generation makes late results of earlier loads be dropped.
            int generation;
            lock (_currentBindingLock)
            {
                CurrentBinding = null;
                generation = ++_loadGeneration;
            }

            // The lambda captures this selection's generation, so results that arrive after a
            // newer selection are ignored.
            PatientController.GetAttachedImagesAsync(patient, (FileInfoDataContract[] fileInfos) => ConcatAttachedImages(generation, fileInfos));
        }

        private void LoadConsentAttachedImages(IEnumerable<AttachedImageDataContract> attachedImages)
        {
            if (attachedImages != null)
            {
                // Consent results are tied to whichever load is current when the request starts,
                // and are dropped if another patient is selected before they arrive.
                int generation = _loadGeneration;
                // Each element is replaced by its Clone() result cast with "as", so an element
                // whose clone is not an AttachedImageDataContract becomes null in the request
                // array.
                PatientController.ReadConsentAttachedImagesAsync(new ReadAttachedImageParameterDataContract() { AttachedImages = attachedImages.Select(ai => ai.Clone() as AttachedImageDataContract).ToArray() }, (FileInfoDataContract[] fileInfos) => ConcatAttachedImages(generation, fileInfos));
            }
        }

        /// <summary>
        /// Results are merged only while they belong to the latest patient load.
        /// </summary>
        private void ConcatAttachedImages(int generation, FileInfoDataContract[] fileInfos)
        {
            lock (_currentBindingLock)
            {
                // A mismatch means a newer patient load has started since this request, so the
                // stale result is discarded.
                if (generation == _loadGeneration)
                {
                    ConcatAttachedImages(fileInfos);
                }
            }
        }

        /// <summary>
        /// With no current binding, the incoming array is used as is. Otherwise only files whose
        /// UniqueId is not already bound are appended: current [a,b] plus incoming [b,c] gives
        /// [a,b,c]. Null or empty input is ignored, and re-entering the lock from the
        /// generation-checked overload is allowed because C# locks are reentrant.
        /// </summary>
        private void ConcatAttachedImages(FileInfoDataContract[] fileInfos)
        {
            lock (_currentBindingLock)
            {
                if (fileInfos != null && fileInfos.Any())
                {
                    CurrentBinding = CurrentBinding == null ? fileInfos : CurrentBinding.Concat(fileInfos.Where(fi => CurrentBinding.All(cb => cb.UniqueId != fi.UniqueId))).ToArray();
                }
            }
        }

        #endregion

        #region Implementation

        /// <summary>
        /// Exposes only the ids of files associated through the Patient table reference. It returns
        /// null when nothing is bound and an empty array when no file matches.
        /// </summary>
        public Guid[] Binding
        {
            get
            {
                lock (_currentBindingLock)
                {
                    return CurrentBinding != null ? CurrentBinding.Where(i => i.TableReference == FileAssociationTableReference.Patient).Select(i => i.UniqueId).ToArray() : null;
                }
            }
        }

        /// <summary>
        /// Does nothing without an active patient that has a non-empty id, or without at least one
        /// image. All images are recorded with the AttachedDate of the first one.
        /// </summary>
        protected override void SaveImages(List<ImageInfo> imagesInfo)
        {
            if (ViewModelFactory.ApplicationContext.ActivePatient == null || ViewModelFactory.ApplicationContext.ActivePatient.UniqueId == Guid.Empty ||
                imagesInfo == null || !imagesInfo.Any())
            {
                return;
            }

            var patientAttachedImagesContract = new PatientAttachedImagesDataContract
            {
                Patient = new DataContractBase(ViewModelFactory.ApplicationContext.ActivePatient),
                AttachedImages = imagesInfo.Select(i => i.FileInfoDataContract.UniqueId).ToArray(),
                AttachedDate = imagesInfo.First().FileInfoDataContract.AttachedDate
            };

            PatientDataHandler.InsertImages(patientAttachedImagesContract);
        }

        /// <summary>
        /// Removes a single file id from the active patient, and silently does nothing when there
        /// is no active patient.
        /// </summary>
        protected override void DeleteImage(ImageInfo imageInfo)
        {
            if (ViewModelFactory.ApplicationContext.ActivePatient != null && ViewModelFactory.ApplicationContext.ActivePatient.UniqueId != Guid.Empty)
            {
                var patientAttachedImagesContract = new PatientAttachedImagesDataContract
                {
                    Patient = new DataContractBase(ViewModelFactory.ApplicationContext.ActivePatient),
                    AttachedImages = new[] { imageInfo.FileInfoDataContract.UniqueId }
                };

                PatientDataHandler.DeleteImages(patientAttachedImagesContract);
            }
        }
        #endregion

        public void RefreshPatientScannedImagesBrowser(AttachedImageDataContract[] attachedImages)
        {
            LoadConsentAttachedImages(attachedImages);
        }

        public void SetPatientScannedImagesBrowserData(DataContractBase dataContract)
        {
            // Active and Loading bracket only the code that clears the binding and starts the
            // request; nothing here waits for the callback that fills the binding.
            Active = false;
            Loading = true;
            ClearDirtyFlags();
            PatientSelectionChangedEventRaised(dataContract);
            Active = true;
            Loading = false;
        }

        protected override void DoPrintOrFaxCommand(ImageInfo imageInfo)
        {
            // The patient is sent by id only, or as null when there is no active patient with a
            // non-empty id.
            var patient = ViewModelFactory.ApplicationContext.ActivePatient != null && ViewModelFactory.ApplicationContext.ActivePatient.UniqueId != Guid.Empty
                              ? new DataContractBase(ViewModelFactory.ApplicationContext.ActivePatient.UniqueId) : null;

            // Image files need pixel dimensions for the print parameters; every other file type is
            // sent as raw bytes under the Pdf template.
            if (imageInfo.FileInfoDataContract.Type == FileType.Image)
            {
                // Reads and decodes the file only when no bitmap is cached, and stores the result
                // on imageInfo so later prints reuse it.
                if (imageInfo.BitmapImage == null)
                {
                    var data = Controller.ReadFileData(new ReadFileDataMessageContract { UniqueId = imageInfo.FileInfoDataContract.UniqueId });
                    imageInfo.BitmapImage = FileImageHelper.LoadImageDetail(data);
                }

                // Called with doPrint false and doPreview true, and one copy.
                PrintExecute(new PrintingParamDataContract
                {
                    TemplateType = PrintingTemplateType.ScannedImage,
                    Patient = patient,
                    NumberOfCopies = 1,
                    ImageWidth = (int)imageInfo.BitmapImage.Width,
                    ImageHeight = (int)imageInfo.BitmapImage.Height,
                    ImageFileUniqueId = imageInfo.FileInfoDataContract.UniqueId
                }, false, true);
            }
            else
            {
                if (imageInfo.FileInfoDataContract.FileData == null)
                {
                    var data = Controller.ReadFileData(new ReadFileDataMessageContract { UniqueId = imageInfo.FileInfoDataContract.UniqueId });

                    // If the read returns no data, FileData stays null and nothing is printed
                    // below.
                    if (data?.FileData != null)
                    {
                        imageInfo.FileInfoDataContract.FileData = new FileDataContract() { Data = data.FileData.ToArray() };
                    }
                }

                if (imageInfo.FileInfoDataContract.FileData != null)
                {
                    // The history description pairs the same "ScannedImage" resource string in the
                    // English and French cultures.
                    PrintExecute(new PrintingPdfParamDataContract()
                    {
                        TemplateType = PrintingTemplateType.Pdf,
                        EventHistoryDescription = new StringDataContract(PrintingTemplateTypeExtraDescription.ResourceManager.GetString("ScannedImage", StringDataContract.EnglishCultureInfo),
                                                        PrintingTemplateTypeExtraDescription.ResourceManager.GetString("ScannedImage", StringDataContract.FrenchCultureInfo)),
                        Patient = patient,
                        NumberOfCopies = 1,
                        PdfByte = imageInfo.FileInfoDataContract.FileData.Data
                    }, false, true);
                }
            }
        }

        private void PrintExecute(PrintingParamDataContract printingParam, bool doPrint, bool doPreview)
        {
            // Ties the printing request to the master identifier of the current workflow data
            // context.
            _printingWorkflowProxy.ExecutePrinting(WorkflowClientController.CurrentMasterWorkflowDataContext.MasterIdentifier, printingParam, doPrint, doPreview);
        }

        public void AssignDataContext(ref Guid[] dataContract)
        {
            // Writes a fresh copy of Binding into the caller's variable, or null when nothing is
            // bound.
            dataContract = Binding?.ToArray();
        }

        protected override bool CanExecuteDetachCommand(ImageInfo imageInfo)
        {
            // Detaching is allowed only for files linked through the Patient table reference, the
            // same filter Binding applies.
            return imageInfo.TableReference == FileAssociationTableReference.Patient;
        }

        #region INavigationService
        /// <summary>
        /// Both navigation overrides reject every request by throwing
        /// RequestNavigateDeprecatedException with this type and the request type name.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }
        #endregion
    }
}
