/*
 * Edits a task item that carries a new-prescription request. The constructor reads the request
 * from the task payload and, for a task that has not started yet, picks the starting action from
 * the request's fill-now and on-file flags. It also sets up an attached-images editor that only
 * shows the task's files. SelectedAction, IsWorkOrderChecked and RefusalReason feed IsValid and
 * the visibility flags of the refusal field. Each of their setters raises change notifications and
 * calls the base callback, so bound commands re-check IsValid.
 */
using System;
using System.Collections.Generic;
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
using Pharmacy.Presentation.Module.Transaction.Enum;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    public class RxDataEntryNewRxViewModel : RxDataEntryItemBaseViewModel,
                                             IAttachedImagesEditorControlViewModelParent
    {
        #region Declarations

        private readonly Lazy<IAttachedImagesEditorControlViewModel>
            _attachedImagesEditorControlViewModel;

        /// <summary>
        /// Holds the deserialized request, or null when the payload yields none; every member that
        /// reads it checks for null first.
        /// </summary>
        private readonly TaskItemPayloadNewRxRequestDataContract _taskItemPayloadNewRxRequest;

        private readonly bool _showInstruction = false;
        private RxDataEntryNewRxAction _selectedAction;
        private bool _isWorkOrderChecked;
        private string _refusalReason;

        public IAttachedImagesEditorControlViewModel AttachedImagesEditorControlViewModel =>
            _attachedImagesEditorControlViewModel.Value;

        #endregion

        #region Constructor

        public RxDataEntryNewRxViewModel(
            TaskItemDataContract taskItem,
            List<ARDetailDataContract> details) : base(nameof(RxDataEntryNewRxViewModel), taskItem,
            details)
        {
            // Unity fills the editor's constructor parameter named "parent" with this view model;
            // the editor is created when AttachedImagesEditorControlViewModel is first read, which
            // happens later in this constructor.
            _attachedImagesEditorControlViewModel =
                GetViewModelFactory<IAttachedImagesEditorControlViewModel>(
                    true, new ParameterOverride("parent", this));

            _taskItemPayloadNewRxRequest = taskItem.Payload.DeserializeNewRxRequest();

            if (_taskItemPayloadNewRxRequest != null)
            {
                // The action is chosen from the payload only for tasks that are NotStarted; in any
                // other status SelectedAction keeps its default value.
                if (taskItem.Status == TaskItemStatus.NotStarted)
                {
                    // The instruction text is shown only for a task with a non-empty UniqueId.
                    _showInstruction = taskItem.UniqueId != Guid.Empty;
                    if (_taskItemPayloadNewRxRequest.NewRxActionFillNow)
                    {
                        SelectedAction = RxDataEntryNewRxAction.CreateRxAndRefill;
                    }
                    else if (_taskItemPayloadNewRxRequest.NewRxActionOnFile)
                    {
                        SelectedAction = RxDataEntryNewRxAction.CreateDeferredRx;
                    }
                }
            }

            // Images can be viewed but not added here; IsAttachedImagesEditorEnabled is false and
            // the add and delete handlers do nothing.
            AttachedImagesEditorControlViewModel.DisableManualAdding();

            // No request object is passed to the editor, only the task's files.
            AttachedImagesEditorControlViewModel.LoadImage(null, taskItem.Files);
        }

        #endregion

        #region IRxDataEntry Implementation

        /// <summary>
        /// This is only invalid when all three hold: work order checked, action Refuse, and a blank
        /// reason. For example, checked + Refuse + reason "   " gives false, and unchecked + Refuse
        /// + blank reason gives true.
        /// </summary>
        public override bool IsValid =>
            !IsWorkOrderChecked || SelectedAction != RxDataEntryNewRxAction.Refuse ||
            !string.IsNullOrWhiteSpace(RefusalReason);

        public string EntryInstruction
        {
            get
            {
                // A payload with neither flag set returns null. It does not fall through to the
                // fax text, which is only used when the payload is missing or the instruction is
                // hidden.
                if (_taskItemPayloadNewRxRequest != null && _showInstruction)
                {
                    if (_taskItemPayloadNewRxRequest.NewRxActionFillNow)
                    {
                        return Resources.RxDataEntryViewModel.InstructionFillNow;
                    }
                    else if (_taskItemPayloadNewRxRequest.NewRxActionOnFile)
                    {
                        return Resources.RxDataEntryViewModel.InstructionPlaceOnFile;
                    }
                }
                else if (!IsDataEntryMode)
                {
                    return Resources.RxDataEntryViewModel.NewRxFromFax;
                }

                return null;
            }
        }

        #endregion

        #region Controls

        public ObservableConcurrentCollection<EnumViewModel<RxDataEntryNewRxAction>> ActionList =>
            EnumViewModel<RxDataEntryNewRxAction>.GetItems();

        public RxDataEntryNewRxAction SelectedAction
        {
            get => _selectedAction;
            set
            {
                // Leaving Refuse clears RefusalReason, so a reason typed earlier is not kept for
                // another action.
                _selectedAction = value;
                if (_selectedAction != RxDataEntryNewRxAction.Refuse)
                {
                    RefusalReason = null;
                }

                RaisePropertyChanged(() => SelectedAction);
                RaisePropertyChanged(() => IsRefusalReasonRequiredFieldVisible);
                RaisePropertyChanged(() => IsRefusalReasonFieldVisible);
                _raiseCanExecuteChangedCallback?.Invoke();
            }
        }

        public bool IsWorkOrderChecked
        {
            get => _isWorkOrderChecked;
            set
            {
                // Command state is refreshed here because IsValid reads this flag.
                _isWorkOrderChecked = value;
                RaisePropertyChanged(() => IsWorkOrderChecked);
                RaisePropertyChanged(() => IsRefusalReasonRequiredFieldVisible);
                _raiseCanExecuteChangedCallback?.Invoke();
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

        /// <summary>
        /// The field is marked as required only when the work order is checked, matching the case
        /// where IsValid demands a reason.
        /// </summary>
        public bool IsRefusalReasonRequiredFieldVisible =>
            IsWorkOrderChecked && _selectedAction == RxDataEntryNewRxAction.Refuse;

        public bool IsRefusalReasonFieldVisible =>
            _selectedAction == RxDataEntryNewRxAction.Refuse;

        #endregion

        #region ImagePreviewControl

        public Guid? PatientUniqueId => TaskItem.PatientUniqueId;

        public bool IsAttachedImagesEditorEnabled => false;

        public void AddImageCommandExecute(List<FileInfoDataContract> newImages)
        {
        }

        public void DeleteImageCommandExecute(RxDataEntryRequestImage image)
        {
        }

        #endregion
    }
}
