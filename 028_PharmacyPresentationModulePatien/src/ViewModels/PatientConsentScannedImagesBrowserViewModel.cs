namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    using System;
    using System.ComponentModel;
    using System.Linq;

    using Infrastructure.Common.Exception;
    using Infrastructure.Workflow.Client.Interface.Printing;

    using Microsoft.Practices.Prism.Regions;

    using Pharmacy.DataContract;
    using Pharmacy.DataContract.File;
    using Pharmacy.DataContract.File.Enum;
    using Pharmacy.DataContract.Patient;
    using Pharmacy.DataContract.Printing;
    using Pharmacy.Presentation.Container.Interface.Patient;
    using Pharmacy.Presentation.Container.Interface.Scan;
    using Pharmacy.Presentation.Controller;
    using Pharmacy.Presentation.Helpers.Interface;
    using Pharmacy.Presentation.Model;
    using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
    using Pharmacy.Presentation.ViewModel;
    using Pharmacy.Presentation.ViewModelService;
    using Pharmacy.Presentation.ViewModelService.Converter;
    using Pharmacy.Presentation.ViewModelService.Navigation;
    using NavigationResult = Pharmacy.Presentation.ViewModelService.Navigation.NavigationResult;
    using Pharmacy.Presentation.ViewModelService.Persistence;
    using Pharmacy.Presentation.ViewportManager;
    using Pharmacy.Presentation.Workflow;

    /// <summary>
    /// Provides a ViewModel helper for the PatientConsentScannedImagesBrowserView
    /// </summary>
    [TypeConverter(typeof(ViewModelConverter<PatientConsentScannedImagesBrowserViewModel, IPatientConsentScannedImagesBrowserViewModel>))]
    public class PatientConsentScannedImagesBrowserViewModel : ScannedImagesBrowserViewModel, 
        IPatientConsentScannedImagesBrowserViewModel, 
        IPersistenceService<Guid[]>
    {
        #region Private Members

        /// <summary>
        /// The controller is created on first use, so the factory is not invoked until images are
        /// read.
        /// </summary>
        private readonly Lazy<IPatientConsentController> _patientConsentController;

        private readonly IPrintingWorkflowProxy _printingWorkflowProxy;

        /// <summary>
        /// Gets the patient consent controller.
        /// </summary>
        private IPatientConsentController PatientConsentController
        {
            get
            {
                return this._patientConsentController.Value;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the PatientConsentScannedImagesBrowserViewModel class.
        /// </summary>
        /// <param name="fileImageHelperFactory">
        /// The file Image Helper factory.
        /// </param>
        /// <param name="patientConsentControllerFactory">
        /// The patient consent controller factory.
        /// </param>
        /// <param name="controllerFactory">
        /// The controller factory.
        /// </param>
        /// <param name="printingWorkflowProxy">
        /// The printing workflow proxy to print/preview the PDF files
        /// </param>
        /// <param name="workflowClientControllerFactory">
        /// The WorkflowClientController Factory.
        /// </param>
        /// <param name="scannedImagesWindowManager">
        /// The scanned images window manager factory.
        /// </param>
        public PatientConsentScannedImagesBrowserViewModel(
            Func<IFileImageHelper> fileImageHelperFactory,
            Func<IPatientConsentController> patientConsentControllerFactory,
            Func<IScannedImagesBrowserController> controllerFactory, 
            IPrintingWorkflowProxy printingWorkflowProxy,
            Func<IWorkflowClientController> workflowClientControllerFactory,
            Func<IScannedImagesWindowManager> scannedImagesWindowManager)
            : base(fileImageHelperFactory, controllerFactory, typeof(PatientConsentScannedImagesBrowserViewModel).Name, ModuleType.Patient, workflowClientControllerFactory, scannedImagesWindowManager)
        {          
            this._patientConsentController = new Lazy<IPatientConsentController>(patientConsentControllerFactory);
            this._printingWorkflowProxy = printingWorkflowProxy;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Projects the current files into attachment records tagged as patient consent; a new
        /// array is built on every read, so callers never share it. Returns null when no files are
        /// bound.
        /// </summary>
        public AttachedImageDataContract[] Binding
        {
            get
            {
                if (this.CurrentBinding == null)
                {
                    return null;
                }

                return this.CurrentBinding.Select(
                    i => new AttachedImageDataContract
                    {
                        FileInfoUniqueId = i.UniqueId,
                        AttachedDate = i.AttachedDate,
                        TableReference = FileAssociationTableReference.Consent
                    }).ToArray();
            }
        }

        #endregion

        #region Public & Internal Methods

        /// <summary>
        /// Loads attached images in the viewmodel.
        /// </summary>
        /// <param name="attachedImages">A AttachedImageDataContract array of images to be loaded</param>
        private void LoadAttachedImages(AttachedImageDataContract[] attachedImages)
        {
            // A null input still yields an empty, non-null binding, so later Union and Except
            // calls have a collection to work on.
            if (attachedImages != null)
            {
                this.CurrentBinding = new FileInfoDataContract[] { };
                this.PatientConsentController.ReadAttachedImagesAsync(
                    new ReadAttachedImageParameterDataContract
                        {
                            AttachedImages = attachedImages.Select(ai => ai.Clone() as AttachedImageDataContract).ToArray()
                        },
                        result => 
                        {
                            // The binding is set in the completion callback, which can run after
                            // SetPatientConsentScannedImagesBrowserData has already reset Loading
                            // and Active, so they are set again here while the binding changes.
                            if (result != null)
                            {
                                var wasActive = this.Active;
                                var wasLoading = this.Loading;
                                this.Active = false;
                                this.Loading = true;
                                this.CurrentBinding = result.Union(this.CurrentBinding).ToArray();
                                this.Active = wasActive;
                                this.Loading = wasLoading;
                            }
                        });
            }
            else
            {
                this.CurrentBinding = new FileInfoDataContract[] { };
            }
        }

        /// <summary>
        /// Not supported.
        /// </summary>
        /// <param name="requestType">Request Type to analyze</param>
        /// <param name="parameterCollection">Parameters of the request</param>
        /// <returns>boolean is the navigation is target to this object for the specific ViewModel</returns>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // Prism region navigation is not supported for this view model; it is filled through
            // SetPatientConsentScannedImagesBrowserData.
            throw new RequestNavigateDeprecatedException(this.GetType(), requestType.ToString());
        }

        /// <summary>
        /// Not supported.
        /// </summary>
        /// <param name="requestType">Request Type to analyze</param>
        /// <param name="parameterCollection">Parameters of the request</param>
        /// <returns>navigation result</returns>
        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(this.GetType(), requestType.ToString());
        }

        /// <summary>
        /// Sets the PatientConsentScannedImagesBrowser data
        /// </summary>
        /// <param name="attachedImages">
        /// The attached images.
        /// </param>
        public void SetPatientConsentScannedImagesBrowserData(AttachedImageDataContract[] attachedImages)
        {
            // Active is off and Loading is on while the binding changes, and dirty flags are
            // cleared first, so loading is not recorded as a user edit.
            this.Active = false;
            this.Loading = true;
            this.ClearDirtyFlags();

            this.LoadAttachedImages(attachedImages);

            this.Active = true;
            this.Loading = false;
        }

        /// <summary>
        /// Assign the current data to the specified valude
        /// </summary>
        /// <param name="dataContract">
        /// Guid[] dataContract
        /// </param>
        public void AssignDataContext(ref Guid[] dataContract)
        {
            // Only the file identifiers are kept; a null binding gives a null array, not an empty
            // one.
            dataContract = this.Binding != null ? this.Binding.Select(i => i.FileInfoUniqueId).ToArray() : null;
        }

        /// <summary>
        /// Assign the current data to the specified valude
        /// </summary>
        /// <param name="dataContract">
        /// AttachedImageDataContract[] dataContract
        /// </param>
        public void AssignDataContext(ref AttachedImageDataContract[] dataContract)
        {
            dataContract = this.Binding != null ? this.Binding.ToArray() : null;
        }

        /// <summary>
        /// Images are added to the binding only; nothing is saved to the server here. Without an
        /// active patient that has a real identifier, or with no images, nothing changes.
        /// </summary>
        protected override void SaveImages(System.Collections.Generic.List<ImageInfo> imagesInfo)
        {
            // if current patient is null or if unique id is empty or imagesInfo is null or empty
            if (this.ViewModelFactory.ApplicationContext.ActivePatient == null || this.ViewModelFactory.ApplicationContext.ActivePatient.UniqueId == Guid.Empty || imagesInfo == null || !imagesInfo.Any())
            {
                return;
            }

            foreach (var imageInfo in imagesInfo)
            {
                // Union skips files already in the binding, so attaching the same file twice
                // leaves one entry, as judged by the contract's equality.
                this.CurrentBinding = this.CurrentBinding.Union(new[] { imageInfo.FileInfoDataContract }).ToArray();
            }
        }

        protected override void DeleteImage(ImageInfo imageInfo)
        {
            // if current patient is null or if unique id is empty
            if (this.ViewModelFactory.ApplicationContext.ActivePatient == null || this.ViewModelFactory.ApplicationContext.ActivePatient.UniqueId == Guid.Empty)
            {
                return;
            }

            // Except removes the matching file and also collapses any duplicates still in the
            // binding.
            this.CurrentBinding = this.CurrentBinding.Except(new[] { imageInfo.FileInfoDataContract }).ToArray();
        }

        protected override void DoPrintOrFaxCommand(ImageInfo imageInfo)
        {
            // Images are sent as an image template with their pixel size; any other file type is
            // sent as a PDF byte array.
            if (imageInfo.FileInfoDataContract.Type == FileType.Image)
            {
                if (imageInfo.BitmapImage == null)
                {
                    // The bitmap is read on demand because its width and height are needed for the
                    // print parameters.
                    ReadFileDataMessageContractResponse response = this.Controller.ReadFileData(new ReadFileDataMessageContract { UniqueId = imageInfo.FileInfoDataContract.UniqueId });
                    imageInfo.BitmapImage = this.FileImageHelper.LoadImageDetail(response);
                }

                this.PrintExecute(
                    new PrintingParamDataContract
                    {
                        TemplateType = Infrastructure.DataContract.CDM.Enum.PrintingTemplateType.ScannedImage,
                        NumberOfCopies = 1,
                        ImageWidth = (int)imageInfo.BitmapImage.Width,
                        ImageHeight = (int)imageInfo.BitmapImage.Height,
                        ImageFileUniqueId = imageInfo.FileInfoDataContract.UniqueId
                    },
                    doPrint: false,
                    doPreview: true);
            }
            else
            {
                // Get The PDF File from the Server
                if (imageInfo.FileInfoDataContract.FileData == null)
                {
                    ReadFileDataMessageContractResponse response = this.Controller.ReadFileData(new ReadFileDataMessageContract
                    {
                        UniqueId = imageInfo.FileInfoDataContract.UniqueId
                    });

                    // When the server returns no data, FileData stays null and the preview below
                    // is skipped without any message.
                    if (response?.FileData != null)
                    {
                        // The fetched bytes are cached on the contract, so a second preview of the
                        // same file needs no server call.
                        imageInfo.FileInfoDataContract.FileData = new FileDataContract { Data = response.FileData.ToArray() };
                    }
                }

                // If the PDF File Id correctly Fetched
                if (imageInfo.FileInfoDataContract.FileData != null)
                {
                    // Print Or Preview
                    this.PrintExecute(
                        new PrintingPdfParamDataContract
                        {
                            TemplateType = Infrastructure.DataContract.CDM.Enum.PrintingTemplateType.Pdf,
                            NumberOfCopies = 1,
                            PdfByte = imageInfo.FileInfoDataContract.FileData.Data
                        },
                        doPrint: false,
                        doPreview: true);
                }
            }
        }

        /// <summary>
        /// Prints or previews with the given printing parameters
        /// </summary>
        /// <param name="printingParam">The printing parameters</param>
        /// <param name="doPrint">Whether to print</param>
        /// <param name="doPreview">Whether to preview</param>
        private void PrintExecute(PrintingParamDataContract printingParam, bool doPrint, bool doPreview)
        {
            // Printing runs under the current master workflow; doPrint is false at both call
            // sites, so only a preview is shown.
            this._printingWorkflowProxy.ExecutePrinting(this.WorkflowClientController.CurrentMasterWorkflowDataContext.MasterIdentifier, printingParam, doPrint, doPreview);
        }

        #endregion

        #region IScannedImagesBrowserViewModel interface

        // intentional Explicit interface implementation 
        void IScannedImagesBrowserViewModel.AttachScannedImages(System.Collections.Generic.List<FileInfoDataContract> fileInfoDataContracts, bool attachInViewModel = true)
        {
            // Each explicit member passes straight to the base class, so calls through the
            // interface behave like calls on the base.
            base.AttachScannedImages(fileInfoDataContracts, attachInViewModel);
        }

        // intentional Explicit interface implementation 
        void IScannedImagesBrowserViewModel.AttachImages(System.Collections.Generic.List<FileInfoDataContract> fileInfoDataContracts, bool isNew = false, bool attachInViewModel = true)
        {
            base.AttachImages(fileInfoDataContracts, isNew, attachInViewModel);
        }

        // intentional Explicit interface implementation 
        void IScannedImagesBrowserViewModel.DetachImage(FileInfoDataContract fileInfoDataContract)
        {
            base.DetachImage(fileInfoDataContract);
        }

        // intentional Explicit interface implementation 
        bool IScannedImagesBrowserViewModel.IsAttachedImageAlreadyAttached(Guid imageGuid)
        {
            return base.IsAttachedImageAlreadyAttached(imageGuid);
        }

        // intentional Explicit interface implementation 
        bool IScannedImagesBrowserViewModel.HasAttachedImages
        {
            get
            {
                return base.HasAttachedImages;
            }
        }

        // intentional Explicit interface implementation 
        void IScannedImagesBrowserViewModel.SetAddCommandMethod(Action addCommandExecute, Func<bool> addCommandCanExecute)
        {
            base.SetAddCommandMethod(addCommandExecute, addCommandCanExecute);
        }

        // intentional Explicit interface implementation 
        void IScannedImagesBrowserViewModel.RaiseAddCommandCanExecuteChanged()
        {
            base.RaiseAddCommandCanExecuteChanged();
        }

        #endregion

    }
}
