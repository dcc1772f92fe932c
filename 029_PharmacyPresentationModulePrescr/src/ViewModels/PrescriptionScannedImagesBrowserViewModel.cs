using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.Workflow.Client.Interface.Printing;
using Pharmacy.DataContract;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.File.Enum;
using Pharmacy.DataContract.Printing;
using Pharmacy.Presentation.Container.Event.Prescription;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers.Interface;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    /// <summary>
    /// Images attached to the prescription shown on the prescription screen. Saving and deleting
    /// an image are handed to the screen through the browser's events.
    /// </summary>
    [TypeConverter(typeof(ViewModelConverter<PrescriptionScannedImagesBrowserViewModel, IPrescriptionScannedImagesBrowserViewModel>))]
    public class PrescriptionScannedImagesBrowserViewModel : ScannedImagesBrowserViewModel, IPrescriptionScannedImagesBrowserViewModel
    {
        #region Fields

        private readonly IPrintingWorkflowProxy _printingWorkflowProxy;
        private readonly Lazy<IScannedImagesWindowManager> _scannedImagesWindowManager;

        #endregion

        #region Constructor
        public PrescriptionScannedImagesBrowserViewModel(Func<IFileImageHelper> fileImageHelperFactory,
            Func<IScannedImagesBrowserController> controllerFactory,
            IPrintingWorkflowProxy printingWorkflowProxy,
            Func<IWorkflowClientController> workflowClientControllerFactory,
            Func<IScannedImagesWindowManager> scannedImagesWindowManager)
            : base(fileImageHelperFactory,
            controllerFactory,
            typeof(PrescriptionScannedImagesBrowserViewModel).Name,
            ModuleType.Prescription,
            workflowClientControllerFactory,
            scannedImagesWindowManager)
        {
            _printingWorkflowProxy = printingWorkflowProxy;
            _scannedImagesWindowManager = new Lazy<IScannedImagesWindowManager>(scannedImagesWindowManager);
        }
        #endregion

        #region Overrides

        protected override void SaveImages(List<ImageInfo> imagesInfo)
        {
            Raise(new PrescriptionScannedImagesBrowserViewModelEvent.SaveImageEvent(this, imagesInfo));
        }

        protected override void DeleteImage(ImageInfo imageInfo)
        {
            Raise(new PrescriptionScannedImagesBrowserViewModelEvent.DeleteImageEvent(this, imageInfo));
        }

        protected override void DoPrintOrFaxCommand(ImageInfo imageInfo)
        {
            if (imageInfo.FileInfoDataContract.Type == FileType.NotDefine)
            {
                if (imageInfo.BitmapImage == null)
                {
                    var fileData = Controller.ReadFileData(new ReadFileDataMessageContract { UniqueId = imageInfo.FileInfoDataContract.UniqueId });

                    imageInfo.BitmapImage = FileImageHelper.LoadImageDetail(fileData);
                }

                PrintExecute(new PrintingParamDataContract
                {
                    TemplateType = PrintingTemplateType.ScannedImage,
                    NumberOfCopies = 1,
                    ImageWidth = (int)imageInfo.BitmapImage.Width,
                    ImageHeight = (int)imageInfo.BitmapImage.Height,
                    ImageFileUniqueId = imageInfo.FileInfoDataContract.UniqueId
                });
            }
            else
            {
                if (imageInfo.FileInfoDataContract.FileData == null)
                {
                    var fileData = Controller.ReadFileData(new ReadFileDataMessageContract { UniqueId = imageInfo.FileInfoDataContract.UniqueId });

                    if (fileData?.FileData != null)
                    {
                        imageInfo.FileInfoDataContract.FileData = new FileDataContract { Data = fileData.FileData.ToArray() };
                    }
                }

                if (imageInfo.FileInfoDataContract.FileData != null)
                {
                    PrintExecute(new PrintingPdfParamDataContract
                    {
                        TemplateType = PrintingTemplateType.Pdf,
                        NumberOfCopies = 1,
                        PdfByte = imageInfo.FileInfoDataContract.FileData.Data
                    });
                }
            }
        }

        /// <summary>
        /// Shows the print preview of the image under the current master workflow.
        /// </summary>
        private void PrintExecute(PrintingParamDataContract printingParam)
        {
            _printingWorkflowProxy.ExecutePrinting(WorkflowClientController.CurrentMasterWorkflowDataContext.MasterIdentifier,
                printingParam, false, true);
        }

        #endregion

        #region IPrescriptionScannedImagesBrowserViewModel Members

        public void AssignDataContext(ref Guid[] dataContract)
        {
            dataContract = AttachedImages == null ? null
                : CurrentBinding.Select(fileInfo => fileInfo.UniqueId).ToArray();
        }

        public void RefreshPrescriptionScannedImagesBrowserViewModelData()
        {
            RaisePropertyChanged(() => CurrentBinding);
        }

        /// <summary>
        /// Shows the prescription's images; the image named by scanImagesidentifierTopMost, if any,
        /// opens in a topmost window.
        /// </summary>
        public void SetPrescriptionScannedImagesBrowserViewModelData(FileInfoDataContract[] fileInfoParam, Guid? scanImagesidentifierTopMost)
        {
            CurrentBinding = fileInfoParam;

            var topMostImage = CurrentBinding?.FirstOrDefault(i => i.UniqueId == scanImagesidentifierTopMost);
            if (topMostImage != null)
            {
                _scannedImagesWindowManager.Value.OpenWindow(ViewportViews.ScannedImageView, new ViewParameterCollection
                {
                    { "SelectionChanged", new List<Helpers.FileInfo> { new Helpers.FileInfo { FileInfoDataContract = topMostImage } } },
                    { "TopMost", true }
                }, topMostImage.UniqueId);
            }
        }

        #endregion
    }
}
