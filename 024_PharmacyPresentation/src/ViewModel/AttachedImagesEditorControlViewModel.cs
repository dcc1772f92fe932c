/*
 * Keeps an observable list of image tiles for one editor: an optional transfer-request tile, tiles
 * for stored files, and a trailing placeholder tile used to add more. LoadImage and LoadFileInfo
 * rebuild the list from scratch. AddImageCommand publishes a popup event whose callback puts newly
 * chosen files in front of the placeholder through ProcessFileInfos and reports them to the
 * parent. Deleting removes a tile and tells the parent, and previewing hands the file to the
 * printing proxy. DisableManualAdding and DisablePreview are read only when tiles are built, so
 * they must be called before loading to take effect.
 */
using Infrastructure.Workflow.Client.Interface.Printing;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.File.Enum;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.DataContract.Transaction;
using Pharmacy.Common.Business.File;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.PrismEvent;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pharmacy.Presentation.ViewModel
{
    public class AttachedImagesEditorControlViewModel : ContainerViewModel, IAttachedImagesEditorControlViewModel
    {
        #region Fields

        /// <summary>
        /// Supplies the patient id and the enabled state, and receives the add and delete
        /// notifications.
        /// </summary>
        private readonly IAttachedImagesEditorControlViewModelParent _parent;
        private bool _manualAddingDisabled;
        private bool _previewDisabled;
        /// <summary>
        /// Lazy wrappers defer calling the injected factories until the first preview or the first
        /// file read, and each factory runs at most once.
        /// </summary>
        private readonly Lazy<IPrintingWithoutConsultationWorkflowProxy> _printingWithoutConsultationWorkflowProxyFactory;
        private readonly Lazy<IScannedImagesBrowserController> _scannedImagesBrowserController;
        private System.Collections.ObjectModel.ObservableCollection<RxDataEntryRequestImage> _images;

        #endregion

        #region Properties

        protected IPrintingWithoutConsultationWorkflowProxy PrintingWithoutConsultationWorkflowProxy => _printingWithoutConsultationWorkflowProxyFactory.Value;
        protected IScannedImagesBrowserController ScannedImagesBrowserController => _scannedImagesBrowserController.Value;

        #endregion

        #region Ctors

        public AttachedImagesEditorControlViewModel(Func<IPrintingWithoutConsultationWorkflowProxy> printingWithoutConsultationWorkflowProxy, Func<IScannedImagesBrowserController> scannedImagesBrowserController, IAttachedImagesEditorControlViewModelParent parent) : base($"{nameof(AttachedImagesEditorControlViewModel)}")
        {
            _printingWithoutConsultationWorkflowProxyFactory = new Lazy<IPrintingWithoutConsultationWorkflowProxy>(printingWithoutConsultationWorkflowProxy);
            _scannedImagesBrowserController = new Lazy<IScannedImagesBrowserController>(scannedImagesBrowserController);
            _parent = parent;

            ImagePreviewCommand = new DelegateCommand<RxDataEntryRequestImage>(ImagePreviewCommandExecute);
            AddImageCommand = new DelegateCommand(AddImageCommandExecute);
            // Delete is guarded by each tile's own CanDeleteImage flag, which the load methods set
            // per tile.
            DeleteImageCommand = new DelegateCommand<RxDataEntryRequestImage>(DeleteImageCommandExecute, DeleteImageCommandCanExecute);

            // Images starts empty, so ImageCount and FileInfoUniqueIds can be read before any
            // load.
            Images = new System.Collections.ObjectModel.ObservableCollection<RxDataEntryRequestImage>();
        }

        #endregion

        #region Methods

        public void DisableManualAdding()
        {
            _manualAddingDisabled = true;
        }

        public void DisablePreview()
        {
            _previewDisabled = true;
        }

        public void LoadImage(TaskItemPayloadTransferRxRequestDataContract transferRxRequest, List<FileInfoDataContract> files)
        {
            Images.Clear();

            // The transfer tile appears only when the request moves all prescriptions or lists at
            // least one. For example, TransferAllRx false with an empty item list adds no tile.
            if (transferRxRequest != null && (transferRxRequest.TransferAllRx || transferRxRequest.TransferRxItemList?.Any() == true))
            {
                Images.Add(new RxDataEntryRequestImage
                {
                    TransferRxRequest = transferRxRequest
                });
            }

            if (files != null)
            {
                // Ordering by TableReference keeps files of the same association together. Files
                // without data get no tile, so they also drop out of ImageCount and
                // FileInfoUniqueIds.
                foreach (var file in files.OrderBy(i => i.TableReference))
                {
                    if (file.FileData?.Data != null)
                    {
                        // Only files attached under this editor's own RxDataEntry association can
                        // be deleted, and only while manual adding is on.
                        Images.Add(new RxDataEntryRequestImage
                        {
                            FileInfo = file,
                            Image = file.RetrieveImage(),
                            CanDeleteImage = file.TableReference == FileAssociationTableReference.Presentation_RxDataEntry_AttachedImages && !_manualAddingDisabled,
                            CanPreviewImage = !_previewDisabled
                        });
                    }
                }
            }

            // The placeholder is always added last. ProcessFileInfos in non-adding mode relies on
            // this when it inserts at Count - 1.
            if (!_manualAddingDisabled)
            {
                Images.Add(new RxDataEntryRequestImage
                {
                    IsPlaceHolderForNew = true
                });
            }

            RaisePropertyChanged(() => Images);
        }

        /// <summary>
        /// Reads the files for the given ids through the controller and appends them in adding mode
        /// before the placeholder exists. Unlike LoadImage, no association check or preview flag is
        /// applied, so each file is deletable unless manual adding is disabled.
        /// </summary>
        public void LoadFileInfo(AttachedImageDataContract[] attachedImages)
        {
            Images.Clear();

            if (attachedImages != null && attachedImages.Any())
            {
                var fileInfoUniqueIds = attachedImages.Select(i => i.FileInfoUniqueId).ToArray();
                var files = ScannedImagesBrowserController.ReadListAttachedImages(fileInfoUniqueIds);

                if (files.Any())
                {
                    ProcessFileInfos(files.ToList(), true);
                }
            }

            if (!_manualAddingDisabled)
            {
                Images.Add(new RxDataEntryRequestImage
                {
                    IsPlaceHolderForNew = true
                });
            }

            RaisePropertyChanged(() => Images);
        }

        #endregion

        public System.Collections.ObjectModel.ObservableCollection<RxDataEntryRequestImage> Images
        {
            get => _images;
            set
            {
                _images = value;
                RaisePropertyChanged(() => Images);
            }
        }

        /// <summary>
        /// Counts only file tiles, because the transfer tile and the placeholder have no FileInfo.
        /// One transfer tile, two files and a placeholder give 2.
        /// </summary>
        public int ImageCount => _images.Count(i => i.FileInfo != null);

        public List<System.Guid> FileInfoUniqueIds => _images.Where(i => i.FileInfo != null).Select(i => i.FileInfo.UniqueId).ToList();

        #region ImagePreviewCommand

        public DelegateCommand<RxDataEntryRequestImage> ImagePreviewCommand { get; set; }

        private void ImagePreviewCommandExecute(RxDataEntryRequestImage requestImage)
        {
            // The placeholder tile, the transfer tile and files without loaded bytes are ignored.
            if (requestImage?.FileInfo?.FileData?.Data == null)
            {
                return;
            }

            PrintingWithoutConsultationWorkflowProxy.ExecutePrintingWithoutConsultation(requestImage.FileInfo.ToPrintingParam(requestImage.Image), false, true);
        }

        #endregion

        #region AddImageCommand

        public DelegateCommand AddImageCommand { get; set; }

        private void AddImageCommandExecute()
        {
            ShowShellRibbonMenuSmartPopupEvent showShellRibbonMenuSmartPopupEvent = new ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<AttachScannedImagesAdditionalData, AttachScannedImagesResponse>
            {
                Show = true,
                SmartPopupType = Infrastructure.DataContract.Enum.ShellRibbonMenuSmartPopupType.AttachScannedImages,
                AdditionalData = new AttachScannedImagesAdditionalData
                {
                    FileAssociationTableReference = FileAssociationTableReference.Presentation_RxDataEntry_AttachedImages,
                    PatientUniqueId = _parent.PatientUniqueId
                },
                ResponseCallback = response =>
                {
                    if (!response.IsCancelled)
                    {
                        if (response.Value?.Images != null && response.Value.Images.Any())
                        {
                            // Files already shown, matched by UniqueId, are dropped, so picking an
                            // attached image again neither duplicates its tile nor notifies the
                            // parent twice.
                            var imagesToAdd = response.Value.Images.Where(i => !Images.Any(image => image.FileInfo?.UniqueId == i.UniqueId)).ToList();

                            if (imagesToAdd.Any())
                            {
                                // Non-adding mode inserts in front of the placeholder, which stays
                                // last.
                                ProcessFileInfos(imagesToAdd, false);
                                // The parent gets only the files that were new to this list.
                                _parent.AddImageCommandExecute(imagesToAdd);
                            }
                        }
                    }
                }
            };

            EventManager.Publish(showShellRibbonMenuSmartPopupEvent);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Fetches the bytes of each file that has none through the controller. If the read returns
        /// nothing, FileData stays null and the tile is still added. With addingMode true tiles are
        /// appended, which loading uses before the placeholder exists. With addingMode false each
        /// tile is inserted at Count - 1, which assumes the last tile is the placeholder.
        /// </summary>
        public void ProcessFileInfos(List<FileInfoDataContract> newImages, bool addingMode)
        {
            foreach (var fileInfo in newImages)
            {
                // load image data
                if (fileInfo.FileData == null)
                {
                    var readFileDataMessageContract = new ReadFileDataMessageContract
                    {
                        UniqueId = fileInfo.UniqueId
                    };
                    var readFileDataMessageContractResponse = ScannedImagesBrowserController.ReadFileData(readFileDataMessageContract);
                    if (readFileDataMessageContractResponse != null && readFileDataMessageContractResponse.FileData != null)
                    {
                        // Stores the bytes on the passed FileInfo itself, so later previews and
                        // callers holding that object see the data.
                        fileInfo.FileData = new FileDataContract { Data = readFileDataMessageContractResponse.FileData.ToArray() };
                    }
                }

                var image = new RxDataEntryRequestImage
                {
                    FileInfo = fileInfo,
                    Image = fileInfo.RetrieveImage(),
                    CanDeleteImage = !_manualAddingDisabled
                };
                if (addingMode)
                {
                    Images.Add(image);
                }
                else
                {
                    Images.Insert(Images.Count - 1, image);
                }
            }
            RaisePropertyChanged(() => Images);
        }

        #endregion

        #region DeleteImageCommand

        public DelegateCommand<RxDataEntryRequestImage> DeleteImageCommand { get; set; }

        private void DeleteImageCommandExecute(RxDataEntryRequestImage image)
        {
            // Re-checks the flag because Execute can be reached without the command's CanExecute
            // check.
            if (!DeleteImageCommandCanExecute(image))
            {
                return;
            }

            Images.Remove(image);
            RaisePropertyChanged(() => Images);

            // The parent is told only after the tile has left the list.
            _parent.DeleteImageCommandExecute(image);
        }

        private bool DeleteImageCommandCanExecute(RxDataEntryRequestImage image)
        {
            return image.CanDeleteImage;
        }

        #endregion

        /// <summary>
        /// Read from the parent on every access, and no change notification is raised here.
        /// </summary>
        public bool IsEnabled => _parent.IsAttachedImagesEditorEnabled;
    }
}
