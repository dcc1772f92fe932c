/*
 * Edits the French and English name and text of one communication template inside a shell popup.
 * The editor loads when a show event of the editor popup type carries additional data and a
 * response callback, and SetCommunicationTemplateEditorData copies the template into four editable
 * properties. Every name or text setter re-evaluates Save, and the text setters also refresh the
 * previews, character and SMS counts and warnings. Saving checks name uniqueness, writes the
 * fields back into the bound contract, hands it to the callback and closes the popup. Cancelling,
 * or the application going inactive, sends a cancelled response instead.
 */
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Formatter;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.PrismEvent;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class CommunicationTemplateEditorViewModel : ContainerViewModel<CommunicationTemplateDataContract>
    {
        /// <summary>
        /// Set from the show event; supplies the template to edit and the AllTemplates list used by
        /// the uniqueness check in SaveCommandExecute.
        /// </summary>
        private CommunicationTemplateEditorAdditionalData _additionalData;
        /// <summary>
        /// Receives either the saved Binding or a cancelled response.
        /// </summary>
        private Action<SmartPopupResponse<CommunicationTemplateDataContract>> _responseCallback;

        private string _templateNameFrench;
        private string _templateNameEnglish;
        private string _textFrench;
        private string _textEnglish;
        private bool _isNameAlreadyExistsWarningVisible;

        public CommunicationTemplateEditorViewModel() : base(typeof(CommunicationTemplateEditorViewModel).Name)
        {
            SaveCommand = new DelegateCommand(SaveCommandExecute, SaveCommandCanExecute);
            CancelCommand = new DelegateCommand(CancelCommandExecute);

            // Subscribe to events
            EventManager.Subscribe<ApplicationInactiveEvent>(_ => CancelCommandExecute());
            // Only show events for the editor type are handled; hide events are ignored here.
            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                if (e.Show && e.SmartPopupType == Infrastructure.DataContract.Enum.ShellRibbonMenuSmartPopupType.CommunicationTemplateEditor)
                {
                    // The cast gives null for a show event without data and callback, and then the
                    // editor keeps its previous state.
                    var popupData = e as ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<CommunicationTemplateEditorAdditionalData, CommunicationTemplateDataContract>;
                    if (popupData != null)
                    {
                        _additionalData = popupData.AdditionalData;
                        _responseCallback = popupData.ResponseCallback;
                        SetCommunicationTemplateEditorData(_additionalData.CommunicationTemplate);
                    }
                }
            });
        }

        #region Public Properties

        public string TemplateNameFrench
        {
            get { return _templateNameFrench; }
            set
            {
                _templateNameFrench = value;
                RaisePropertyChanged(() => TemplateNameFrench);
                // Save needs all four fields non-blank, so each name or text change re-queries it.
                SaveCommand.RaiseCanExecuteChanged();
            }
        }

        public string TemplateNameEnglish
        {
            get { return _templateNameEnglish; }
            set
            {
                _templateNameEnglish = value;
                RaisePropertyChanged(() => TemplateNameEnglish);
                SaveCommand.RaiseCanExecuteChanged();
            }
        }

        public string TextFrench
        {
            get { return _textFrench; }
            set
            {
                _textFrench = value;
                RaisePropertyChanged(() => TextFrench);
                // The preview, the counts and the warnings are all computed from the text, so each
                // one is re-notified here.
                RaisePropertyChanged(() => PreviewFrenchMessage);
                RaisePropertyChanged(() => PreviewFrenchMessageCharacterAndSmsCount);
                RaisePropertyChanged(() => HasWarnings);
                RaisePropertyChanged(() => WarningMessages);
                SaveCommand.RaiseCanExecuteChanged();
            }
        }

        public string TextEnglish
        {
            get { return _textEnglish; }
            set
            {
                _textEnglish = value;
                RaisePropertyChanged(() => TextEnglish);
                RaisePropertyChanged(() => PreviewEnglishMessage);
                RaisePropertyChanged(() => PreviewEnglishMessageCharacterAndSmsCount);
                RaisePropertyChanged(() => HasWarnings);
                RaisePropertyChanged(() => WarningMessages);
                SaveCommand.RaiseCanExecuteChanged();
            }
        }

        public string PreviewFrenchMessage
        {
            // Combines the French text with the establishment footer and the French unsubscribe
            // text.
            get { return GetPreviewMessage(TextFrench, LanguageHelper.CultureConstant.CiFr); }
        }

        public string PreviewEnglishMessage
        {
            get { return GetPreviewMessage(TextEnglish, LanguageHelper.CultureConstant.CiEn); }
        }

        public string PreviewFrenchMessageCharacterAndSmsCount
        {
            // Length is safe because GetPreviewMessage concatenates strings and never returns
            // null. A 350-character preview gives 350 and 3 SMS.
            get { return string.Format(Resources.NotificationSendViewModel.CharactersAndSmsCount, PreviewFrenchMessage.Length, GetSmsCount(PreviewFrenchMessage)); }
        }

        public string PreviewEnglishMessageCharacterAndSmsCount
        {
            get { return string.Format(Resources.NotificationSendViewModel.CharactersAndSmsCount, PreviewEnglishMessage.Length, GetSmsCount(PreviewEnglishMessage)); }
        }

        public bool IsNameAlreadyExistsWarningVisible
        {
            get { return _isNameAlreadyExistsWarningVisible; }
            set
            {
                _isNameAlreadyExistsWarningVisible = value;
                RaisePropertyChanged(() => IsNameAlreadyExistsWarningVisible);
            }
        }

        /// <summary>
        /// Recomputed on each read. It covers only the two texts; blank names block Save but add no
        /// warning.
        /// </summary>
        public string WarningMessages => GetWarningMessages();

        /// <summary>
        /// True when at least one text is blank.
        /// </summary>
        public bool HasWarnings => !string.IsNullOrWhiteSpace(WarningMessages);

        #endregion Public Properties

        #region Public Commands

        public DelegateCommand SaveCommand { get; private set; }

        public DelegateCommand CancelCommand { get; private set; }

        #endregion Public Commands

        #region Commands Execution

        /// <summary>
        /// A new template (empty UniqueId) is blocked if any template has the same French or the
        /// same English name. An existing one skips matches on its own UniqueId, so it can keep its
        /// name. Names are compared exactly with ==, so case matters. Example: existing
        /// "Reminder"/"Rappel" blocks a new "Reminder"/"Autre". With no AllTemplates list the check
        /// is skipped.
        /// </summary>
        private void SaveCommandExecute()
        {
            // Name must be unique
            if (_additionalData?.AllTemplates != null)
            {
                if (Binding.UniqueId == Guid.Empty)
                {
                    if (_additionalData.AllTemplates.Any(t => t.Name?.French == TemplateNameFrench || t.Name?.English == TemplateNameEnglish))
                    {
                        // The warning stays visible until the next load, because no setter resets
                        // it.
                        IsNameAlreadyExistsWarningVisible = true;
                        return;
                    }
                }
                else if (_additionalData.AllTemplates.Any(t => (t.Name?.French == TemplateNameFrench || t.Name?.English == TemplateNameEnglish) && t.UniqueId != Binding.UniqueId))
                {
                    IsNameAlreadyExistsWarningVisible = true;
                    return;
                }
            }

            // Writes into the same contract the editor received; StringDataContract takes English
            // first, then French.
            Binding.Name = new StringDataContract(TemplateNameEnglish, TemplateNameFrench);
            Binding.Text = new StringDataContract(TextEnglish, TextFrench);

            // The callback runs before ClosePopup, because ClosePopup sets Binding to null.
            _responseCallback?.Invoke(Binding);
            ClosePopup();
        }

        private bool SaveCommandCanExecute()
        {
            return !string.IsNullOrWhiteSpace(TemplateNameFrench) &&
                   !string.IsNullOrWhiteSpace(TemplateNameEnglish) &&
                   !string.IsNullOrWhiteSpace(TextFrench) &&
                   !string.IsNullOrWhiteSpace(TextEnglish);
        }

        private void CancelCommandExecute()
        {
            _responseCallback?.Invoke(SmartPopupResponseExtensions.CancelledResponse<CommunicationTemplateDataContract>());
            ClosePopup();
        }

        #endregion Commands Execution

        #region Utility Methods

        /// <summary>
        /// Hides the editor popup and then resets its state.
        /// </summary>
        private void ClosePopup()
        {
            var e = new ShowShellRibbonMenuSmartPopupEvent()
            {
                Show = false,
                SmartPopupType = Infrastructure.DataContract.Enum.ShellRibbonMenuSmartPopupType.CommunicationTemplateEditor
            };

            EventManager.Publish(e);

            // Null clears every field, so the editor starts empty until the next show event.
            SetCommunicationTemplateEditorData(null);
        }

        /// <summary>
        /// Clears dirty flags first and runs the assignments while Active is false and Loading is
        /// true. The flags are restored only at the end.
        /// </summary>
        private void SetCommunicationTemplateEditorData(CommunicationTemplateDataContract communicationTemplate)
        {
            Active = false;
            Loading = true;

            ClearDirtyFlags();
           
            Binding = communicationTemplate;
            // The null-conditionals let a null template reset every field to null.
            TemplateNameFrench = Binding?.Name?.French;
            TemplateNameEnglish = Binding?.Name?.English;
            TextFrench = Binding?.Text?.French;
            TextEnglish = Binding?.Text?.English;
            // Hides any duplicate-name warning left from the previous template.
            IsNameAlreadyExistsWarningVisible = false;

            Active = true;
            Loading = false;
        }

        private string GetPreviewMessage(string text, CultureInfo cultureInfo)
        {
            // The unsubscribe text comes in the requested culture, whatever the current UI
            // language is.
            string unsubscribeText = Resources.NotificationSendViewModel.ResourceManager.GetString("UnsubscribeText", cultureInfo);

            // Layout: text, new line, establishment name, space, formatted phone number, new line,
            // unsubscribe text. A null text leaves the preview starting with the new line.
            return text + Environment.NewLine +
               ViewModelFactory.ApplicationContext.ActiveEstablishment.Name + " " +
               PhoneNumberFormatter.GetFormattedPhoneNumber(ViewModelFactory.ApplicationContext.ActiveEstablishment.PhoneNumber, true) +
               Environment.NewLine + unsubscribeText;
        }

        private int GetSmsCount(string previewMessage)
        {
            // Blank input counts as zero messages.
            if (string.IsNullOrWhiteSpace(previewMessage))
                return 0;

            // Ceiling division by 160: 160 gives 1, 161 gives 1 + 1 = 2, 320 gives 2 + 0 = 2.
            return (previewMessage.Length / 160) + ((previewMessage.Length % 160) > 0 ? 1 : 0);
        }

        private string GetWarningMessages()
        {
            List<string> warningMessages = new List<string>();

            if (string.IsNullOrWhiteSpace(TextFrench))
                warningMessages.Add(Resources.CommunicationTemplateEditorViewModel.TextFrenchMandatory);
            if (string.IsNullOrWhiteSpace(TextEnglish))
                warningMessages.Add(Resources.CommunicationTemplateEditorViewModel.TextEnglishMandatory);

            // An empty string when both texts are present, which makes HasWarnings false.
            return string.Join(Environment.NewLine, warningMessages);
        }
        #endregion Utility Methods
    }
}
