/*
 * Browses scanned images and files attached to a lab test result. A caller supplies attachment
 * references through SetPatientLabTestResultScannedImagesBrowserData. The lab test controller
 * reads them asynchronously, and its callback fills CurrentBinding. Adding or deleting images only
 * changes CurrentBinding. The caller reads the current set back through Binding or
 * AssignDataContext, which tag each entry with the LabTestResult table reference. Printing sends a
 * preview request through the printing workflow proxy. Entry through navigation throws for every
 * request type, so the set-data method is the way in. Explicit IScannedImagesBrowserViewModel
 * members forward to the base class.
 */
using Infrastructure.Workflow.Client.Interface.Printing;
using Pharmacy.DataContract.File;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Container.Interface.Scan;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers.Interface;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewModelService.Persistence;
using Pharmacy.Presentation.Workflow;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using Infrastructure.Common.Helpers;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Printing;
using Pharmacy.Presentation.Helpers;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.File.Enum;
using Pharmacy.Presentation.ViewportManager;
using Infrastructure.Common.Exception;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    [TypeConverter(typeof(ViewModelConverter<PatientLabTestResultScannedImagesBrowserViewModel, IPatientLabTestResultScannedImagesBrowserViewModel>))]

    public class PatientLabTestResultScannedImagesBrowserViewModel
        : ScannedImagesBrowserViewModel
        , IPatientLabTestResultScannedImagesBrowserViewModel
        , IPersistenceService<Guid[]>
    {
        /// <summary>
        /// Passes ModuleType.Observation and the class name to the base constructor; the lab test
        /// controller is wrapped in Lazy and created on first use.
        /// </summary>
        public PatientLabTestResultScannedImagesBrowserViewModel(
            Func<IFileImageHelper> fileImageHelperFactory, 
            Func<IScannedImagesBrowserController> controllerFactory, 
            IPrintingWorkflowProxy printingWorkflowProxy,
            Func<IWorkflowClientController> workflowClientControllerFactory,
            Func<IScannedImagesWindowManager> scannedImagesWindowManager,
            Func<IPatientLabTestController> patientLabTestControllerFactory)
            : base(fileImageHelperFactory, controllerFactory, typeof(PatientLabTestResultScannedImagesBrowserViewModel).Name, Pharmacy.DataContract.ModuleType.Observation, workflowClientControllerFactory, scannedImagesWindowManager)
        {
            _printingWorkflowProxy = printingWorkflowProxy;
            _patientLabTestControllerFactory = new Lazy<IPatientLabTestController>(patientLabTestControllerFactory);
        }

        private readonly IPrintingWorkflowProxy _printingWorkflowProxy;
        private readonly System.Lazy<IPatientLabTestController> _patientLabTestControllerFactory;
        protected IPatientLabTestController PatientLabTestController
        {
            get
            {
                return _patientLabTestControllerFactory.Value;
            }
        }

        /// <summary>
        /// Built anew from CurrentBinding on every read, so callers get a fresh array. The result
        /// is null when CurrentBinding is null.
        /// </summary>
        public AttachedImageDataContract[] Binding
        {
            get
            {
                if (CurrentBinding == null)
                {
                    return null;
                }

                return CurrentBinding.Select(i => new AttachedImageDataContract
                {
                    FileInfoUniqueId = i.UniqueId,
                    AttachedDate = i.AttachedDate,
                    TableReference = Pharmacy.DataContract.File.Enum.FileAssociationTableReference.LabTestResult
                }).ToArray();
            }
        }

        /// <summary>
        /// With a non-null array, each reference is cloned before it is sent, and CurrentBinding is
        /// replaced when the asynchronous callback returns. With null, CurrentBinding becomes an
        /// empty array at once, so the add and delete operations below always have an array to work
        /// on.
        /// </summary>
        private void LoadAttachedImages(AttachedImageDataContract[] attachedImages)
        {
            if (attachedImages != null)
            {
                PatientLabTestController
                    .ReadAttachedImagesAsync(new ReadAttachedImageParameterDataContract
                    {
                        AttachedImages = attachedImages.Select(ai => ai.Clone() as AttachedImageDataContract).ToArray(),
                    },
                        (result) =>
                        {
                            CurrentBinding = result;
                        });
            }
            else
            {
                CurrentBinding = new FileInfoDataContract[0];
            }
        }

        /// <summary>
        /// Throws for every request type, so this view model cannot be reached through navigation
        /// requests.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewportManager.ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        /// <summary>
        /// Throws in the same way as IsNavigationTarget for every request type.
        /// </summary>
        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewportManager.ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        /// <summary>
        /// Order matters: the view is deactivated and dirty flags are cleared before loading, then
        /// Active and Loading are restored. With a non-null array the images arrive later in the
        /// controller callback, possibly after Loading is already false.
        /// </summary>
        public void SetPatientLabTestResultScannedImagesBrowserData(
        AttachedImageDataContract[] attachedImages)
        {
            Active = false;

            Loading = true;

            ClearDirtyFlags();

            LoadAttachedImages(attachedImages);

            Active = true;

            Loading = false;
        }

        /// <summary>
        /// Passes on only the file ids; a null Binding gives a null array.
        /// </summary>
        public void AssignDataContext(ref Guid[] dataContract)
        {
            dataContract = Binding?.Select(i => i.FileInfoUniqueId).ToArray();
        }

        /// <summary>
        /// Copies the Binding array, or gives null when there is no binding.
        /// </summary>
        public void AssignDataContext(ref AttachedImageDataContract[] dataContract)
        {
            dataContract = Binding?.ToArray();
        }

        /// <summary>
        /// Ignored without an active patient with a non-empty id, or when the list is null or
        /// empty. Each image is unioned into CurrentBinding, so an entry already present under the
        /// type's default equality is not added twice.
        /// </summary>
        protected override void SaveImages(List<ImageInfo> imagesInfo)
        {
            if (ViewModelFactory.ApplicationContext.ActivePatient == null || ViewModelFactory.ApplicationContext.ActivePatient.UniqueId == System.Guid.Empty)
            {
                return;
            }

            if (imagesInfo == null || !imagesInfo.Any())
            {
                return;
            }

            foreach (var imageInfo in imagesInfo)
            {
                CurrentBinding = CurrentBinding.Union(new[]
                {
                    imageInfo.FileInfoDataContract
                }).ToArray();
            }
        }

        /// <summary>
        /// Removes the image with Except, which also drops duplicates from the remaining entries.
        /// Nothing changes without an active patient with a non-empty id.
        /// </summary>
        protected override void DeleteImage(ImageInfo imageInfo)
        {
            if (ViewModelFactory.ApplicationContext.ActivePatient != null && ViewModelFactory.ApplicationContext.ActivePatient.UniqueId != System.Guid.Empty)
            {
                CurrentBinding = CurrentBinding.Except(new[]
                {
                        imageInfo.FileInfoDataContract
                    }).ToArray();
            }
        }

        /// <summary>
        /// Images take the first branch. Their bitmap is read from the controller only if not yet
        /// loaded, and its width and height are cut down to ints for the print template. Other file
        /// types go down the PDF path.
        /// </summary>
        protected override void DoPrintOrFaxCommand(ImageInfo imageInfo)
        {
            if (imageInfo.FileInfoDataContract.Type == FileType.Image)
            {
                if (imageInfo.BitmapImage == null)
                {
                    var resultFileImage = Controller.ReadFileData(new ReadFileDataMessageContract
                    {
                        UniqueId = imageInfo.FileInfoDataContract.UniqueId
                    });

                    imageInfo.BitmapImage = FileImageHelper.LoadImageDetail(resultFileImage);
                }

                // doPrint false and doPreview true ask the printing workflow for a preview only.
                PrintExecute(new PrintingParamDataContract
                {
                    TemplateType = Infrastructure.DataContract.CDM.Enum.PrintingTemplateType.ScannedImage,
                    NumberOfCopies = 1,
                    ImageWidth = (int)imageInfo.BitmapImage.Width,
                    ImageHeight = (int)imageInfo.BitmapImage.Height,
                    ImageFileUniqueId = imageInfo.FileInfoDataContract.UniqueId,
                    IsPrintableOnly = true,
                }, false, true);
                return;
            }

            // File bytes are fetched once and cached on the file info, so a later print does not
            // read them again.
            if (imageInfo.FileInfoDataContract.FileData == null)
            {
                var resultFileImage = Controller.ReadFileData(new ReadFileDataMessageContract
                {
                    UniqueId = imageInfo.FileInfoDataContract.UniqueId
                });

                if (resultFileImage?.FileData != null)
                {
                    imageInfo.FileInfoDataContract.FileData = new FileDataContract
                    {
                        Data = resultFileImage.FileData.ToArray()
                    };
                }
            }

            // When no bytes can be obtained, nothing is printed and no error is raised.
            if (imageInfo.FileInfoDataContract.FileData != null)
            {
                PrintExecute(new PrintingPdfParamDataContract
                {
                    TemplateType = Infrastructure.DataContract.CDM.Enum.PrintingTemplateType.Pdf,
                    NumberOfCopies = 1,
                    PdfByte = imageInfo.FileInfoDataContract.FileData.Data,
                }, false, true);
            }
        }

        /// <summary>
        /// Each print request is tied to the identifier of the current master workflow data
        /// context.
        /// </summary>
        private void PrintExecute(Pharmacy.DataContract.Printing.PrintingParamDataContract printingParam, bool doPrint, bool doPreview)
        {
            _printingWorkflowProxy.ExecutePrinting(WorkflowClientController.CurrentMasterWorkflowDataContext.MasterIdentifier, printingParam, doPrint, doPreview);
        }

        #region interface
        /// <summary>
        /// These explicit interface members forward directly to the matching base class members
        /// without extra logic.
        /// </summary>
        void IScannedImagesBrowserViewModel.AttachScannedImages(List<Pharmacy.DataContract.File.FileInfoDataContract> fileInfoDataContracts, bool attachInViewModel)
        {
            base.AttachScannedImages(fileInfoDataContracts, attachInViewModel);
        }

        void IScannedImagesBrowserViewModel.AttachImages(List<Pharmacy.DataContract.File.FileInfoDataContract> fileInfoDataContracts, bool isNew, bool attachInViewModel)
        {
            base.AttachImages(fileInfoDataContracts, isNew, attachInViewModel);
        }

        void IScannedImagesBrowserViewModel.DetachImage(Pharmacy.DataContract.File.FileInfoDataContract fileInfoDataContract)
        {
            base.DetachImage(fileInfoDataContract);
        }

        bool IScannedImagesBrowserViewModel.IsAttachedImageAlreadyAttached(Guid imageGuid)
        {
            return base.IsAttachedImageAlreadyAttached(imageGuid);
        }

        bool IScannedImagesBrowserViewModel.HasAttachedImages
        {
            get
            {
                return base.HasAttachedImages;
            }
        }

        void IScannedImagesBrowserViewModel.SetAddCommandMethod(Action addCommandExecute, Func<bool> addCommandCanExecute)
        {
            base.SetAddCommandMethod(addCommandExecute, addCommandCanExecute);
        }

        void IScannedImagesBrowserViewModel.RaiseAddCommandCanExecuteChanged()
        {
            base.RaiseAddCommandCanExecuteChanged();
        }
        #endregion
    }
}
