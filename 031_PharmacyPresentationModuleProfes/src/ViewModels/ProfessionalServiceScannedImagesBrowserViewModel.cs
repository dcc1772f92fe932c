/*
 * Scanned-images browser used inside professional services: it shows the file list supplied by
 * navigation, prints or previews images and PDFs through the printing workflow, and hands
 * deletions off as an event. Navigation accepts an initial view only when a FileInfoDataContract
 * array is supplied, and that array becomes CurrentBinding. A later ViewBrought request just
 * re-raises CurrentBinding. Printing loads file content on demand through the controller, then
 * calls the printing workflow for the current master workflow. Explicit interface members forward
 * the scan container interface to the base class, and AssignDataContext hands back the bound
 * files' ids.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Infrastructure.Common.Collection;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.Workflow.Client.Interface.Printing;
using Pharmacy.DataContract;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.File.Enum;
using Pharmacy.DataContract.Printing;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.Module.ProfessionalService.Interface;
using Pharmacy.Presentation.Module.ProfessionalService.PrismEvents;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers.Interface;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Module.ProfessionalService.ViewModels
{
    [TypeConverter(typeof(ViewModelConverter<ProfessionalServiceScannedImagesBrowserViewModel, IProfessionalServiceScannedImagesBrowserViewModel>))]
    public class ProfessionalServiceScannedImagesBrowserViewModel : ScannedImagesBrowserViewModel,
        IProfessionalServiceScannedImagesBrowserViewModel
    {
        #region Fields

        /// <summary>
        /// Used only by PrintExecute to send print and preview requests.
        /// </summary>
        private readonly IPrintingWorkflowProxy _printingWorkflowProxy;

        #endregion

        #region Constructor
        /// <summary>
        /// The class name and the PatientProfessionalService module type are fixed here and passed
        /// to the base together with the injected factories.
        /// </summary>
        public ProfessionalServiceScannedImagesBrowserViewModel(Func<IFileImageHelper> fileImageHelperFactory,
            Func<IScannedImagesBrowserController> controllerFactory,
            IPrintingWorkflowProxy printingWorkflowProxy,
            Func<IWorkflowClientController> workflowClientControllerFactory,
            Func<IScannedImagesWindowManager> scannedImagesWindowManager)
            : base(fileImageHelperFactory,
            controllerFactory,
            typeof(ProfessionalServiceScannedImagesBrowserViewModel).Name,
            ModuleType.PatientProfessionalService,
            workflowClientControllerFactory,
            scannedImagesWindowManager)
        {
            _printingWorkflowProxy = printingWorkflowProxy;
        }
        #endregion

        #region Overrides

        #region Public

        protected override void SaveImages(List<ImageInfo> imagesInfo)
        {

        }

        /// <summary>
        /// The image is not removed here; a DeleteAttachedImageEvent carrying it is published for
        /// subscribers of the event manager to act on.
        /// </summary>
        protected override void DeleteImage(ImageInfo imageInfo)
        {
            EventManager.Publish(new DeleteAttachedImageEvent
            {
                ImageToDelete = imageInfo
            });
        }

        #endregion

        #region Protected

        /// <summary>
        /// Decides which navigation requests this view accepts. An initial view needs a non-empty
        /// parameter collection that contains a FileInfoDataContract array. A ViewBrought request
        /// is always accepted, and any other request type is refused.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            switch (requestType)
            {
                case NavigationRequestType.InitialView:
                    return parameterCollection.Any() && parameterCollection.Contains<FileInfoDataContract[]>();

                case NavigationRequestType.ViewBrought:
                    return true;

                default:
                    return false;
            }
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            var mustContinue = false;

            switch (requestType)
            {
                case NavigationRequestType.InitialView:
                    // IsNavigationTarget already required the array for InitialView, so the null
                    // branch is only a fallback.
                    CurrentBinding = parameterCollection.Contains<FileInfoDataContract[]>()
                        ? parameterCollection.Item<FileInfoDataContract[]>()
                        : null;

                    mustContinue = true;
                    break;

                case NavigationRequestType.ViewBrought:
                    // The key is the type's simple name, FileInfoDataContract[]. When it is
                    // present, listeners are told that CurrentBinding changed so they re-read it,
                    // though CurrentBinding itself is not replaced here.
                    if (parameterCollection != null && parameterCollection.ContainsKey(typeof(FileInfoDataContract[]).Name))
                    {
                        RaisePropertyChanged(() => CurrentBinding);
                    }
                    mustContinue = true;
                    break;

                default:
                    break;
            }

            // Request types other than InitialView and ViewBrought leave mustContinue false.
            return new NavigationResult(mustContinue);
        }

        /// <summary>
        /// FileType.NotDefine is printed as an image, identified by its id and pixel size; every
        /// other type is printed as PDF bytes.
        /// </summary>
        protected override void DoPrintOrFaxCommand(ImageInfo imageInfo)
        {
            if (imageInfo.FileInfoDataContract.Type == FileType.NotDefine)
            {
                // The bitmap is read only once and kept on imageInfo, so later prints skip the
                // controller read.
                if (imageInfo.BitmapImage == null)
                {
                    var fileData = Controller.ReadFileData(new ReadFileDataMessageContract { UniqueId = imageInfo.FileInfoDataContract.UniqueId });

                    imageInfo.BitmapImage = FileImageHelper.LoadImageDetail(fileData);
                }

                // The cast to int drops fractions, so a width of 850.6 becomes 850. The flags
                // request a preview without printing.
                PrintExecute(new PrintingParamDataContract
                {
                    TemplateType = PrintingTemplateType.ScannedImage,
                    NumberOfCopies = 1,
                    ImageWidth = (int)imageInfo.BitmapImage.Width,
                    ImageHeight = (int)imageInfo.BitmapImage.Height,
                    ImageFileUniqueId = imageInfo.FileInfoDataContract.UniqueId
                }, false, true);
            }
            else
            {
                // Bytes are fetched only when not already held on the contract, and are copied
                // into a new FileDataContract.
                if (imageInfo.FileInfoDataContract.FileData == null)
                {
                    var fileData = Controller.ReadFileData(new ReadFileDataMessageContract { UniqueId = imageInfo.FileInfoDataContract.UniqueId });

                    if (fileData?.FileData != null)
                    {
                        imageInfo.FileInfoDataContract.FileData = new FileDataContract { Data = fileData.FileData.ToArray() };
                    }
                }

                // If the read returned no data, nothing is printed.
                if (imageInfo.FileInfoDataContract.FileData != null)
                {
                    PrintExecute(new PrintingPdfParamDataContract
                    {
                        TemplateType = PrintingTemplateType.Pdf,
                        NumberOfCopies = 1,
                        PdfByte = imageInfo.FileInfoDataContract.FileData.Data
                    }, false, true);
                }
            }
        }

        private void PrintExecute(PrintingParamDataContract printingParam, bool doPrint, bool doPreview)
        {
            // Relies on WorkflowClientController having a current master workflow data context
            // whose MasterIdentifier tags the request.
            _printingWorkflowProxy.ExecutePrinting(WorkflowClientController.CurrentMasterWorkflowDataContext.MasterIdentifier,
                printingParam, doPrint, doPreview);
        }

        #endregion

        #endregion

        #region IProfessionalServiceScannedImagesBrowserViewModel Members

        /// <summary>
        /// Writes null into the caller's array when AttachedImages is null; otherwise it writes the
        /// UniqueId of every file in CurrentBinding, in binding order.
        /// </summary>
        public void AssignDataContext(ref Guid[] dataContract)
        {
            dataContract = AttachedImages == null ? null 
                : CurrentBinding.Select(fileInfo => fileInfo.UniqueId).ToArray();
        }

        /// <summary>
        /// These explicit members expose the base class behaviour through the scan container
        /// interface without changing it.
        /// </summary>
        void Container.Interface.Scan.IScannedImagesBrowserViewModel.AttachScannedImages(List<FileInfoDataContract> fileInfoDataContracts, bool attachInViewModel)
        {
            base.AttachScannedImages(fileInfoDataContracts, attachInViewModel);
        }

        void Container.Interface.Scan.IScannedImagesBrowserViewModel.AttachImages(List<FileInfoDataContract> fileInfoDataContracts, bool isNew, bool attachInViewModel)
        {
            base.AttachImages(fileInfoDataContracts, isNew, attachInViewModel);
        }

        void Container.Interface.Scan.IScannedImagesBrowserViewModel.DetachImage(FileInfoDataContract fileInfoDataContract)
        {
            base.DetachImage(fileInfoDataContract);
        }

        bool Container.Interface.Scan.IScannedImagesBrowserViewModel.IsAttachedImageAlreadyAttached(Guid imageGuid)
        {
            return base.IsAttachedImageAlreadyAttached(imageGuid);
        }

        bool Container.Interface.Scan.IScannedImagesBrowserViewModel.HasAttachedImages => base.HasAttachedImages;

        void Container.Interface.Scan.IScannedImagesBrowserViewModel.SetAddCommandMethod(Action addCommandExecute, Func<bool> addCommandCanExecute)
        {
            base.SetAddCommandMethod(addCommandExecute, addCommandCanExecute);
        }

        void Container.Interface.Scan.IScannedImagesBrowserViewModel.RaiseAddCommandCanExecuteChanged()
        {
            base.RaiseAddCommandCanExecuteChanged();
        }
        #endregion
    }
}
