/*
 * Lets the user edit the text of a work-order note in a ribbon smart popup and returns the result
 * through a callback. The popup opens on a ShowShellRibbonMenuSmartPopupEvent for the note editor
 * type, which supplies the existing note (possibly null) and the callback; both are stored and the
 * text is loaded. Save fills in the modifying user and UTC time and passes the note to the
 * callback. Cancel, or the application becoming inactive, sends a cancelled response instead. Both
 * paths publish a hide event and then clear the stored note, callback and text, so each opening
 * yields at most one response.
 */
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Transaction;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.PrismEvent;
using System;

namespace Pharmacy.Presentation.ViewModel
{
    public class WorkOrderNoteEditorViewModel : ContainerViewModel
    {
        #region Fields

        private WorkOrderNoteDataContract _additionalData;
        private Action<SmartPopupResponse<WorkOrderNoteDataContract>> _responseCallback;
        private string _text;

        #endregion Fields

        #region Constructors

        public WorkOrderNoteEditorViewModel() : base(typeof(WorkOrderNoteEditorViewModel).Name)
        {
            SaveCommand = new DelegateCommand(SaveCommandExecute, SaveCommandCanExecute);
            CancelCommand = new DelegateCommand(CancelCommandExecute);

            InitializeData();

            // Going inactive counts as a cancel, so a pending callback gets a cancelled response
            // and the popup is hidden.
            EventManager.Subscribe<ApplicationInactiveEvent>(e =>
            {
                CancelCommandExecute();
            });

            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.WorkOrderNoteEditor)
                {
                    // Only this typed variant carries the note and the callback; a plain show
                    // event of the same type leaves the reset state untouched.
                    if (e is ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<WorkOrderNoteDataContract, WorkOrderNoteDataContract> showEvent)
                    {
                        _additionalData = showEvent.AdditionalData;
                        _responseCallback = showEvent.ResponseCallback;

                        LoadData();
                    }
                }
            });
        }

        #endregion Constructors

        #region Properties

        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;
                RaisePropertyChanged(() => Text);
                // Save is re-evaluated on every text change, so the button follows the whitespace
                // check as the user types.
                SaveCommand.RaiseCanExecuteChanged();
            }
        }

        public DelegateCommand SaveCommand
        {
            get;
        }

        public DelegateCommand CancelCommand
        {
            get;
        }

        #endregion Properties

        #region Methods

        #region Command

        private void SaveCommandExecute()
        {
            if (_responseCallback != null)
            {
                // With no existing note, a new one is created with the creation user and time;
                // otherwise the passed note object itself is modified and handed back.
                var workOrderNote = _additionalData ?? new WorkOrderNoteDataContract
                {
                    CreationUserFullName = ViewModelFactory?.UserContextManager?.Current?.FullName,
                    CreationDate = DateTime.UtcNow
                };

                workOrderNote.ModificationUserFullName = ViewModelFactory?.UserContextManager?.Current?.FullName;
                workOrderNote.ModificationDate = DateTime.UtcNow;
                workOrderNote.Text = Text;

                _responseCallback.Invoke(workOrderNote);
            }
            // The popup is closed even when no callback is stored, so Save never leaves it open.
            ClosePopup();
        }

        private bool SaveCommandCanExecute()
        {
            return !string.IsNullOrWhiteSpace(Text);
        }

        private void CancelCommandExecute()
        {
            _responseCallback?.Invoke(SmartPopupResponseExtensions.CancelledResponse<WorkOrderNoteDataContract>());
            ClosePopup();
        }

        #endregion Command

        #region Event

        private void ClosePopup()
        {
            var e = new ShowShellRibbonMenuSmartPopupEvent
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.WorkOrderNoteEditor,
            };
            EventManager.Publish(e);

            // Clearing runs after the hide event, so the next opening starts empty and a stale
            // callback cannot be invoked twice.
            InitializeData();
        }

        #endregion Event

        private void InitializeData()
        {
            _additionalData = null;
            _responseCallback = null;
            // Going through the property raises change notification and disables Save for the
            // empty text.
            Text = null;
        }

        private void LoadData()
        {
            // A null note means a new note, so the text stays empty.
            if (_additionalData == null)
            {
                return;
            }

            Text = _additionalData.Text;
        }

        #endregion Methods
    }
}
