/*
 * Links scanned images and PDF files to a care plan note and prints them, building on the shared
 * scanned-images browser base class. SetCarePlanNoteScannedImagesBrowserData stores the note id
 * and loads the note's files. With an id, the files come from the database; without one, they come
 * from stashed file ids and are tagged for a care plan note. They reach the view through
 * GetAttachedImages, which sets CurrentBinding. The base class calls SaveImages and DeleteImage,
 * which attach or detach files through the care plan note controller and then publish an added or
 * deleted event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Infrastructure.DataContract;
using Infrastructure.WPF.ViewModelService;
using Microsoft.Practices.Prism.ViewModel;
using Unity;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Helpers.Interface;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.File.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Printing;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Patient.PrismEvents;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.Controller;
using Infrastructure.Workflow.Client.Interface.Printing;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// Registers a converter between this concrete view model and its interface.
    /// </summary>
    [TypeConverter(typeof(ViewModelConverter<CarePlanNoteScannedImagesBrowserViewModel, ICarePlanNoteScannedImagesBrowserViewModel>))]
    public class CarePlanNoteScannedImagesBrowserViewModel : ScannedImagesBrowserViewModel, ICarePlanNoteScannedImagesBrowserViewModel
    {

        #region Fields

        /// <summary>
        /// Holds null or Guid.Empty until a saved note is assigned. In that state, SaveImages does
        /// nothing and loading reads from the stash instead of the database.
        /// </summary>
        private Guid? _carePlanNoteUniqueId;

        /// <summary>
        /// Both dependencies are wrapped in Lazy, so the factories run on first use rather than
        /// when the view model is built.
        /// </summary>
        private readonly Lazy<IPrintingWorkflowProxy> _printingWorkflowProxy;
        private readonly Lazy<IPatientCarePlanNoteController> _patientCarePlanNoteController;

        #endregion

        #region Properties

        private IPrintingWorkflowProxy PrintingWorkflowProxy => _printingWorkflowProxy.Value;
        private IPatientCarePlanNoteController PatientCarePlanNoteController => _patientCarePlanNoteController.Value;

        #endregion

        #region Constructor

        /// <summary>
        /// Passes the class name and ModuleType.Note to the base class, together with the shared
        /// file, controller, workflow and window factories.
        /// </summary>
        public CarePlanNoteScannedImagesBrowserViewModel(Func<IFileImageHelper> fileImageHelperFactory,
                                            Func<IScannedImagesBrowserController> controllerFactory,
                                            Func<Pharmacy.Presentation.Workflow.IWorkflowClientController> workflowClientControllerFactory,
                                            Func<IScannedImagesWindowManager> scannedImagesWindowManager,
                                            Func<IPrintingWorkflowProxy> printingWorkflowProxyFactory,
                                            Func<IPatientCarePlanNoteController> patientCarePlanNoteControllerFactory)

            : base(fileImageHelperFactory, controllerFactory, typeof(CarePlanNoteScannedImagesBrowserViewModel).Name, DataContract.ModuleType.Note, workflowClientControllerFactory, scannedImagesWindowManager)
        {
            // Lazy with a factory delegate calls printingWorkflowProxyFactory once, on first
            // access to PrintingWorkflowProxy, and caches the result.
            _printingWorkflowProxy = new Lazy<IPrintingWorkflowProxy>(printingWorkflowProxyFactory);
            _patientCarePlanNoteController = new Lazy<IPatientCarePlanNoteController>(patientCarePlanNoteControllerFactory);
        }
        #endregion


        protected override void DeleteImage(ImageInfo imageInfo)
        {
            // Needs an active patient with a non-empty id and an image. The note id is not checked
            // here, so an unset id is sent as Guid.Empty.
            if (ViewModelFactory.ApplicationContext.ActivePatient == null || ViewModelFactory.ApplicationContext.ActivePatient.UniqueId == Guid.Empty || imageInfo == null)
                return;

            // Manage local
            var deletedElements = new CarePlanNoteAttachedImagesDataContract
            {
                CarePlanNote = new DataContractBase(_carePlanNoteUniqueId.GetValueOrDefault()),
                AttachedImages = new[] { imageInfo.FileInfoDataContract.UniqueId }
            };

            // Delete in DB
            PatientCarePlanNoteController.DetachCarePlanNoteImages(deletedElements);
            // Publish
            EventManager.Publish(new CarePlanNoteAttachedImagesDeletedEvent
            {
                Images = deletedElements
            });
        }

        /// <summary>
        /// Files of type Image are printed with the scanned-image template, using their bitmap
        /// size. Every other type is treated as PDF bytes and printed with the PDF template.
        /// </summary>
        protected override void DoPrintOrFaxCommand(ImageInfo imageInfo)
        {
            if (imageInfo.FileInfoDataContract.Type == FileType.Image)
            {
                // The bitmap is loaded on demand and cached on imageInfo, so later prints of the
                // same image skip the file read.
                if (imageInfo.BitmapImage == null)
                {
                    var imageFile = Controller.ReadFileData(new ReadFileDataMessageContract { UniqueId = imageInfo.FileInfoDataContract.UniqueId });
                    imageInfo.BitmapImage = FileImageHelper.LoadImageDetail(imageFile);
                }

                // Width and Height are doubles on the bitmap and are truncated when cast to int
                // for the print parameters.
                var param = new PrintingParamDataContract()
                {
                    TemplateType = Infrastructure.DataContract.CDM.Enum.PrintingTemplateType.ScannedImage,
                    NumberOfCopies = 1,
                    ImageWidth = (int)imageInfo.BitmapImage.Width,
                    ImageHeight = (int)imageInfo.BitmapImage.Height,
                    ImageFileUniqueId = imageInfo.FileInfoDataContract.UniqueId
                };

                PrintingWorkflowProxy.ExecutePrinting(WorkflowClientController.CurrentMasterWorkflowDataContext.MasterIdentifier, param, false, true);
                // Returns so an image never falls through to the PDF branch below.
                return;
            }
            else if (imageInfo.FileInfoDataContract.FileData == null)
            {
                // Fetches the file contents only when they are not already on the contract. The
                // copy is cached in FileData for later prints.
                var dataPdf = Controller.ReadFileData(new ReadFileDataMessageContract { UniqueId = imageInfo.FileInfoDataContract.UniqueId });

                if (dataPdf?.FileData != null)
                    imageInfo.FileInfoDataContract.FileData = new FileDataContract { Data = dataPdf.FileData.ToArray() };
            }

            // If the read returned no data, FileData stays null and nothing is printed.
            if (imageInfo.FileInfoDataContract.FileData != null)
            {
                var param = new PrintingPdfParamDataContract()
                {
                    TemplateType = Infrastructure.DataContract.CDM.Enum.PrintingTemplateType.Pdf,
                    NumberOfCopies = 1,
                    PdfByte = imageInfo.FileInfoDataContract.FileData.Data
                };

                PrintingWorkflowProxy.ExecutePrinting(WorkflowClientController.CurrentMasterWorkflowDataContext.MasterIdentifier, param, false, true);
            }
        }


        protected override void SaveImages(List<ImageInfo> imagesInfo)
        {
            // Does nothing unless there is an active patient with an id, a saved note id and at
            // least one image.
            if (ViewModelFactory.ApplicationContext.ActivePatient == null ||
                ViewModelFactory.ApplicationContext.ActivePatient.UniqueId == Guid.Empty ||
                _carePlanNoteUniqueId.GetValueOrDefault() == Guid.Empty || imagesInfo == null || !imagesInfo.Any())
                return;

            // Manage local
            var newElements = new CarePlanNoteAttachedImagesDataContract
            {
                CarePlanNote = new DataContractBase(_carePlanNoteUniqueId.GetValueOrDefault()),
                AttachedImages = imagesInfo.Select(i => i.FileInfoDataContract.UniqueId).ToArray(),
                AttachedDate = imagesInfo.First().FileInfoDataContract.AttachedDate
            };

            // Save in DB
            PatientCarePlanNoteController.AttachCarePlanNoteImages(newElements);

            // Publish
            EventManager.Publish(new CarePlanNoteAttachedImagesAddedEvent
            {
                Images = newElements
            });
        }

        public void AssignDataContext(ref Guid[] dataContract)
        {

        }

        /// <summary>
        /// A null contract clears the note id, which switches the browser to stash mode.
        /// </summary>
        public void SetCarePlanNoteUniqueId(DataContractBase dataContract)
        {
            _carePlanNoteUniqueId = dataContract?.UniqueId;
        }

        public void SetCarePlanNoteScannedImagesBrowserData(DataContractBase dataContract, IEnumerable<Guid> stashedFileInfoUniqueIds)
        {
            // The view model is deactivated and marked as loading, with dirty flags and the
            // current binding cleared, before the new note's files are requested. This keeps the
            // previous note's files from carrying over.
            Active = false;
            Loading = true;
            ClearDirtyFlags();

            CurrentBinding = null;
            SetCarePlanNoteUniqueId(dataContract);

            // No note id means an unsaved note: its files are read from the stashed ids, and the
            // binding stays null when there are none. A saved note reads its attached images by
            // id.
            if (_carePlanNoteUniqueId.GetValueOrDefault() == Guid.Empty)
            {
                if (stashedFileInfoUniqueIds != null)
                    PatientCarePlanNoteController.ReadListAttachedImages(stashedFileInfoUniqueIds, c => GetAttachedImages(c, true));
            }
            else
                PatientCarePlanNoteController.GetCarePlanNoteAttachedImages(_carePlanNoteUniqueId.Value, c => GetAttachedImages(c, false));

            // Restores the active, non-loading state once the read request has been issued.
            Active = true;
            Loading = false;
        }

        /// <summary>
        /// Receives the file list from the controller callbacks and makes it the browser's current
        /// binding.
        /// </summary>
        private void GetAttachedImages(FileInfoDataContract[] fileInfos, bool isFromStash)
        {
            if (isFromStash)
            {
                // Stashed files are not yet linked to a note. Each one is stamped with the current
                // local time and the CarePlanNote table reference before display.
                foreach (var fileInfo in fileInfos)
                {
                    fileInfo.AttachedDate = DateTime.Now;
                    fileInfo.TableReference = FileAssociationTableReference.CarePlanNote;
                }
            }
            CurrentBinding = fileInfos;
        }

        #region IScannedImagesBrowserViewModel Members

        /// <summary>
        /// The explicit interface members below forward directly to the base class, exposing its
        /// behaviour through the scan browser interface.
        /// </summary>
        void Container.Interface.Scan.IScannedImagesBrowserViewModel.AttachScannedImages(List<DataContract.File.FileInfoDataContract> fileInfoDataContracts, bool attachInViewModel)
        {
            base.AttachScannedImages(fileInfoDataContracts, attachInViewModel);
        }

        void Container.Interface.Scan.IScannedImagesBrowserViewModel.AttachImages(List<DataContract.File.FileInfoDataContract> fileInfoDataContracts, bool isNew, bool attachInViewModel)
        {
            base.AttachImages(fileInfoDataContracts, isNew, attachInViewModel);
        }

        void Container.Interface.Scan.IScannedImagesBrowserViewModel.DetachImage(DataContract.File.FileInfoDataContract fileInfoDataContract)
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
