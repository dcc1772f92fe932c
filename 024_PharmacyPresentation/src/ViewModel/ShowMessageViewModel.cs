/*
 * Backs a message popup. A ShowShellRibbonMenuSmartPopupEventShowMessage of type ShowMessage loads
 * the title, the content, the flags for which of the Yes, No, Ok and Cancel buttons show, and
 * optional custom buttons. Pressing any button sends a ShowMessageResponse to the stored callback,
 * publishes a hide event carrying the same response, and clears the state. When the application
 * goes inactive, the popup answers with the first visible button in the order Cancel, Ok, No, Yes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.PrismEvent;

namespace Pharmacy.Presentation.ViewModel
{
    public class ShowMessageViewModel : ContainerViewModel
    {
        #region member

        private ShowMessageAdditionalData _additionalData;
        private Action<ShowMessageResponse> _responseCallback;

        #endregion member

        /// <summary>
        /// Stays null when the message defines no custom buttons. InitializeData empties it and
        /// sets it back to null.
        /// </summary>
        public List<ShowMessageButton> ButtonList { get; set; }

        public ShowMessageViewModel() : base(typeof(ShowMessageViewModel).Name)
        {
            YesCommand = new DelegateCommand(ExecuteYes);
            NoCommand = new DelegateCommand(ExecuteNo);
            OkCommand = new DelegateCommand(ExecuteOk);
            CancelCommand = new DelegateCommand(ExecuteCancel);

            InitializeData();

            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                // Only the ShowMessage subclass opens the popup; other show events for this popup
                // type are ignored.
                if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.ShowMessage &&
                    e is ShowShellRibbonMenuSmartPopupEventShowMessage showShellRibbonMenuSmartPopupEventShowMessage)
                {
                    Initialize(showShellRibbonMenuSmartPopupEventShowMessage);
                }
            });
            EventManager.Subscribe<ApplicationInactiveEvent>(OnApplicationInactive);
        }

        public string Title => _additionalData?.Title;
        public string Content => _additionalData?.Content;

        public DelegateCommand YesCommand { get; }
        public bool YesCommandVisible => _additionalData?.YesCommandVisible == true;

        public DelegateCommand NoCommand { get; }
        public bool NoCommandVisible => _additionalData?.NoCommandVisible == true;

        public DelegateCommand OkCommand { get; }
        public bool OkCommandVisible => _additionalData?.OkCommandVisible == true;

        public DelegateCommand CancelCommand { get; }
        public bool CancelCommandVisible => _additionalData?.CancelCommandVisible == true;

        private void Initialize(ShowShellRibbonMenuSmartPopupEventShowMessage showShellRibbonMenuSmartPopupEventShowMessage)
        {
            // An event without additional data is ignored, and any earlier message state is kept.
            if (showShellRibbonMenuSmartPopupEventShowMessage?.AdditionalData == null)
            {
                return;
            }

            _additionalData = showShellRibbonMenuSmartPopupEventShowMessage.AdditionalData;
            _responseCallback = showShellRibbonMenuSmartPopupEventShowMessage.ResponseCallback;
            if (_additionalData.CustomButtonList != null)
            {
                ButtonList = new List<ShowMessageButton>();
                // Each custom button answers with its own ResponseGuid. None of them is marked as
                // the cancel button.
                ButtonList.AddRange(_additionalData.CustomButtonList.Select(i =>
                    new ShowMessageButton
                    {
                        Text = i.Text,
                        IsCancel = false,
                        Command = new DelegateCommand(() =>
                        {
                            Execute(new ShowMessageResponse { CustomButtonSelected = i.ResponseGuid });
                        })

                    }));
            }
            else
            {
                ButtonList = null;
            }

            // Tells the view to rebind the title, content, visibility flags and buttons to the new
            // message.
            RaiseProperties();
        }

        private void RaiseProperties()
        {
            RaisePropertyChanged(() => YesCommandVisible);
            RaisePropertyChanged(() => NoCommandVisible);
            RaisePropertyChanged(() => OkCommandVisible);
            RaisePropertyChanged(() => CancelCommandVisible);
            RaisePropertyChanged(() => Title);
            RaisePropertyChanged(() => Content);
            RaisePropertyChanged(() => ButtonList);
        }

        public void OnApplicationInactive(ApplicationInactiveEvent e)
        {
            // Example: with Ok and Cancel both visible, Cancel is chosen. With no standard button
            // visible nothing happens and the popup stays open, even if custom buttons exist.
            if (CancelCommandVisible)
            {
                ExecuteCancel();
            }
            else if (OkCommandVisible)
            {
                ExecuteOk();
            }
            else if (NoCommandVisible)
            {
                ExecuteNo();
            }
            else if (YesCommandVisible)
            {
                ExecuteYes();
            }
        }

        private void ExecuteYes()
        {
            Execute(new ShowMessageResponse { YesCommandSelected = true });
        }

        private void ExecuteNo()
        {
            Execute(new ShowMessageResponse { NoCommandSelected = true });
        }

        private void ExecuteOk()
        {
            Execute(new ShowMessageResponse { OkCommandSelected = true });
        }

        private void ExecuteCancel()
        {
            Execute(new ShowMessageResponse { CancelCommandSelected = true });
        }

        private void Execute(ShowMessageResponse showMessageResponse)
        {
            // The callback gets the response first. The hide event then carries the same response
            // as its data.
            _responseCallback?.Invoke(showMessageResponse);

            ShowShellRibbonMenuSmartPopupEvent showShellRibbonMenuSmartPopupEvent = new ShowShellRibbonMenuSmartPopupEventWithData<ShowMessageResponse>
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.ShowMessage,
                AdditionalData = showMessageResponse
            };

            EventManager.Publish(showShellRibbonMenuSmartPopupEvent);

            // Once this runs the callback is gone, so a further click on a stale button only
            // publishes another hide event.
            InitializeData();
        }

        public override void OnLanguageChange(System.Globalization.CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            // Re-raising the properties makes the view re-read its texts in the new culture.
            this.RaiseProperties();
        }

        private void InitializeData()
        {
            _additionalData = null;
            _responseCallback = null;

            // The list is cleared before the reference is dropped, so a view still bound to the
            // old list sees it empty.
            if (ButtonList != null)
            {
                ButtonList.Clear();
                ButtonList = null;
            }
        }

        /// <summary>
        /// Describes one custom button: its text, whether it acts as cancel, and the command that
        /// sends its response.
        /// </summary>
        public class ShowMessageButton
        {
            public StringDataContract Text {
                get;
                set;
            }

            public bool IsCancel {
                get;
                set;
            }

            public DelegateCommand Command {
                get;
                set;
            }
        }
    }
}
