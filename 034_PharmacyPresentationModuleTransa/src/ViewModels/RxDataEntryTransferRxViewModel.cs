/*
 * Edits a task item that carries a transfer-prescription request. The constructor reads the
 * request from the payload, decides whether to show an instruction, and then calls
 * SetSelectionAction. That method picks the action from the request flags and restores a
 * completion note into TransferComment. Adding or removing images goes through the lazily created
 * transaction controller and also updates TaskItem.AttachedImages locally. Adding images to a
 * Waiting task moves it to Completed and runs SetSelectionAction again. SelectedAction,
 * RefusalReason and TransferComment call the base callback after each change, so command state
 * follows IsValid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.DataContract;
using Unity;
using Unity.Resolution;
using Pharmacy.DataContract.AR;
using Pharmacy.DataContract.File;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.TaskItem;
using TaskItemStatus = Pharmacy.DataContract.Patient.Enum.TaskItemStatus;
using Pharmacy.DataContract.Transaction;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Transaction.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Transaction.Enum;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    public class RxDataEntryTransferRxViewModel : RxDataEntryItemBaseViewModel, IAttachedImagesEditorControlViewModelParent
    {
        #region Declarations

        private readonly Lazy<IAttachedImagesEditorControlViewModel>
            _attachedImagesEditorControlViewModel;

        public IAttachedImagesEditorControlViewModel AttachedImagesEditorControlViewModel =>
            _attachedImagesEditorControlViewModel.Value;
        /// <summary>
        /// The controller is created from the injected factory on first use; only the image add and
        /// delete handlers use it.
        /// </summary>
        private readonly Lazy<ITransactionController> _transactionController;
        protected ITransactionController TransactionController => _transactionController.Value;

        private readonly TaskItemPayloadTransferRxRequestDataContract
            _taskItemPayloadTransferRxRequest;

        /// <summary>
        /// Set only in the constructor: true for NotStarted or Completed tasks with a request
        /// payload and a non-empty UniqueId.
        /// </summary>
        private readonly bool _showInstruction = false;
        private RxDataEntryTransferRxAction _selectedAction;
        private bool _isWorkOrderChecked;
        private string _refusalReason;
        private string _transferComment;

        #endregion

        #region Constructor

        public RxDataEntryTransferRxViewModel(
            Func<ITransactionController> transactionControllerFactory,
            TaskItemDataContract taskItem, List<ARDetailDataContract> details) : base(
            nameof(RxDataEntryTransferRxViewModel), taskItem, details)
        {
            _attachedImagesEditorControlViewModel =
                GetViewModelFactory<IAttachedImagesEditorControlViewModel>(
                    true, new ParameterOverride("parent", this));

            _transactionController = new Lazy<ITransactionController>(transactionControllerFactory);

            _taskItemPayloadTransferRxRequest = taskItem.Payload.DeserializeTransferRxRequest();

            if (_taskItemPayloadTransferRxRequest != null)
            {
                if (taskItem.Status == TaskItemStatus.NotStarted ||
                    taskItem.Status == TaskItemStatus.Completed)
                {
                    _showInstruction = taskItem.UniqueId != Guid.Empty;
                }
            }

            SetSelectionAction();

            AttachedImagesEditorControlViewModel.LoadImage(_taskItemPayloadTransferRxRequest,
                taskItem.Files);
        }

        #endregion

        /// <summary>
        /// This runs from the constructor and again after an image add changes the status. A
        /// Waiting task with a completion note gets CallPharmacyWithoutProceeding, and the note
        /// becomes the comment. A Completed task gets the action from the payload flags and keeps
        /// the note as its comment.
        /// </summary>
        private void SetSelectionAction()
        {
            if (_taskItemPayloadTransferRxRequest != null)
            {
                if (TaskItem.Status == TaskItemStatus.NotStarted ||
                    TaskItem.Status == TaskItemStatus.Completed)
                {
                    if (_taskItemPayloadTransferRxRequest.TransferFromRxActionFillNow)
                    {
                        SelectedAction = RxDataEntryTransferRxAction.CreateTransferAndRefill;
                    }
                    else if (_taskItemPayloadTransferRxRequest.TransferFromRxActionOnFile)
                    {
                        SelectedAction = RxDataEntryTransferRxAction.CreateDeferredTransfer;
                    }
                }
            }

            // The early return skips the Completed block below. A task with status Waiting cannot
            // be Completed as well, so the return changes nothing there.
            if (TaskItem.Status == TaskItemStatus.Waiting)
            {
                if (!string.IsNullOrEmpty(TaskItem.CompletionNote))
                {
                    SelectedAction = RxDataEntryTransferRxAction.CallPharmacyWithoutProceeding;
                    TransferComment = TaskItem.CompletionNote;
                    return;
                }
            }

            // A Completed task copies the note into the comment but keeps the action chosen from
            // the payload.
            if (TaskItem.Status == TaskItemStatus.Completed)
            {
                if (!string.IsNullOrEmpty(TaskItem.CompletionNote))
                {
                    TransferComment = TaskItem.CompletionNote;
                }
            }
        }

        #region IRxDataEntry Implementation

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, this reads as (reason rule &amp;&amp; comment
        /// rule) || work order unchecked. For example, a checked work order with
        /// CallPharmacyWithoutProceeding and an empty comment is invalid, while the same state with
        /// the box unchecked is valid.
        /// </summary>
        public override bool IsValid => (SelectedAction != RxDataEntryTransferRxAction.Refuse ||
                                         !string.IsNullOrWhiteSpace(RefusalReason)) &&
                                        (SelectedAction !=
                                         RxDataEntryTransferRxAction.CallPharmacyWithoutProceeding ||
                                         !string.IsNullOrWhiteSpace(TransferComment))
                                        || IsWorkOrderChecked == false;

        public string EntryInstruction
        {
            get
            {
                // With the instruction shown but neither flag set, this returns null rather than
                // the fax text.
                if (_taskItemPayloadTransferRxRequest != null && _showInstruction)
                {
                    if (_taskItemPayloadTransferRxRequest.TransferFromRxActionFillNow)
                    {
                        return Resources.RxDataEntryViewModel.InstructionFillNow;
                    }
                    else if (_taskItemPayloadTransferRxRequest.TransferFromRxActionOnFile)
                    {
                        return Resources.RxDataEntryViewModel.InstructionPlaceOnFile;
                    }
                }
                else if (!IsDataEntryMode)
                {
                    return Resources.RxDataEntryViewModel.TransferFromFax;
                }

                return null;
            }
        }

        #endregion

        #region Controls

        public ObservableConcurrentCollection<EnumViewModel<RxDataEntryTransferRxAction>> ActionList =>
            EnumViewModel<RxDataEntryTransferRxAction>.GetItems();

        public RxDataEntryTransferRxAction SelectedAction
        {
            get => _selectedAction;
            set
            {
                _selectedAction = value;
                // Leaving Refuse clears RefusalReason. TransferComment is not cleared when leaving
                // CallPharmacyWithoutProceeding.
                if (_selectedAction != RxDataEntryTransferRxAction.Refuse)
                {
                    RefusalReason = null;
                }

                RaisePropertyChanged(() => SelectedAction);
                RaisePropertyChanged(() => IsRefusalReasonRequiredFieldVisible);
                RaisePropertyChanged(() => IsRefusalReasonFieldVisible);
                // The comment field's visibility depends on the action, so it is re-raised
                // together with the refusal flags.
                RaisePropertyChanged(() => IsTransferCommentRequiredFieldVisible);
                RaisePropertyChanged(() => IsTransferCommentFieldVisible);
                _raiseCanExecuteChangedCallback?.Invoke();
            }
        }

        public bool IsWorkOrderChecked
        {
            get => _isWorkOrderChecked;
            set
            {
                // The required markers for the reason and the comment both read this flag, so both
                // are re-raised.
                _isWorkOrderChecked = value;
                RaisePropertyChanged(() => IsWorkOrderChecked);
                RaisePropertyChanged(() => IsRefusalReasonRequiredFieldVisible);
                RaisePropertyChanged(() => IsTransferCommentRequiredFieldVisible);
            }
        }

        public string RefusalReason
        {
            get => _refusalReason;
            set
            {
                _refusalReason = value;
                RaisePropertyChanged(() => RefusalReason);
                _raiseCanExecuteChangedCallback?.Invoke();
            }
        }

        public bool IsRefusalReasonRequiredFieldVisible =>
            IsWorkOrderChecked && _selectedAction == RxDataEntryTransferRxAction.Refuse;

        public bool IsRefusalReasonFieldVisible =>
            _selectedAction == RxDataEntryTransferRxAction.Refuse;

        public string TransferComment
        {
            get => _transferComment;
            set
            {
                _transferComment = value;
                RaisePropertyChanged(() => TransferComment);
                _raiseCanExecuteChangedCallback?.Invoke();
            }
        }

        /// <summary>
        /// The comment is marked as required only when the work order is checked and the action is
        /// CallPharmacyWithoutProceeding, which is the case where IsValid requires it.
        /// </summary>
        public bool IsTransferCommentRequiredFieldVisible =>
            IsWorkOrderChecked && _selectedAction ==
            RxDataEntryTransferRxAction.CallPharmacyWithoutProceeding;

        public bool IsTransferCommentFieldVisible =>
            _selectedAction == RxDataEntryTransferRxAction.CallPharmacyWithoutProceeding;

        #endregion

        #region ImagePreviewControl

        public Guid? PatientUniqueId => TaskItem.PatientUniqueId;

        /// <summary>
        /// The images can be edited only in data-entry mode.
        /// </summary>
        public bool IsAttachedImagesEditorEnabled => IsDataEntryMode;

        /// <summary>
        /// Needs at least one image, because the attach date is taken from the first one and First
        /// throws on an empty list. The server call runs first, then the local list and the status
        /// are updated to match.
        /// </summary>
        public void AddImageCommandExecute(List<FileInfoDataContract> newImages)
        {
            TaskItemAttachedImagesDataContract taskItemImagesDataContract =
                new TaskItemAttachedImagesDataContract
                {
                    TaskItem = new DataContractBase(_taskItem.UniqueId),
                    AttachedImages = newImages.Select(i => i.UniqueId).ToArray(),
                    AttachedDate = newImages.First().AttachedDate,
                    ApplyWaitingStatusIfStarted = true
                };
            TransactionController.AttachTaskItemImages(taskItemImagesDataContract);

            // A null image array is replaced with an empty one so that Union has something to work
            // on.
            if (TaskItem.AttachedImages == null)
            {
                TaskItem.AttachedImages = new AttachedImageDataContract[0];
            }

            // New images are added as entries that hold only the file's UniqueId.
            TaskItem.AttachedImages = TaskItem.AttachedImages.Union(
                newImages.Select(
                    i => new AttachedImageDataContract {FileInfoUniqueId = i.UniqueId})).ToArray();

            // Adding an image to a Waiting task marks it Completed locally. SetSelectionAction
            // then switches from the note-driven action to the payload-driven one, keeping the
            // note as the comment.
            if (TaskItem.Status == TaskItemStatus.Waiting)
            {
                TaskItem.Status = TaskItemStatus.Completed;
                SetSelectionAction();
            }

            _raiseCanExecuteChangedCallback?.Invoke();
        }

        /// <summary>
        /// Detaches a single file on the server, then removes each local entry with the same
        /// FileInfoUniqueId.
        /// </summary>
        public void DeleteImageCommandExecute(RxDataEntryRequestImage image)
        {
            TaskItemAttachedImagesDataContract taskItemImagesDataContract =
                new TaskItemAttachedImagesDataContract
                {
                    TaskItem = new DataContractBase(_taskItem.UniqueId),
                    AttachedImages = new[] {image.FileInfo.UniqueId}
                };
            TransactionController.DetachTaskItemImages(taskItemImagesDataContract);
            TaskItem.AttachedImages = TaskItem.AttachedImages.Where(i =>
                i.FileInfoUniqueId != image.FileInfo.UniqueId).ToArray();
            _raiseCanExecuteChangedCallback?.Invoke();
        }

        #endregion
    }
}
