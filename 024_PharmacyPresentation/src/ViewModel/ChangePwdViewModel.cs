/*
 * A view model for a password-change dialog that also offers a two-language toggle, a caps-lock
 * indicator and the application version. The constructor reads version info from the entry
 * assembly, builds the language list, selects the option that matches the current UI culture,
 * reads the caps-lock state, creates the change command and subscribes to shortcut-key events so
 * caps lock is re-read on key-up. Each password setter raises change notifications and
 * re-evaluates whether the change command can run. Running the command does not change any
 * password itself: it only sets ExecuteChangePwd and closes the dialog by setting IsOpen to false.
 * Choosing a language sets both the LocalizeDictionary culture and the current thread's UI
 * culture.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Input;
using Infrastructure.Common.Enums;
using Infrastructure.DataContract.Common;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.PrismEvent;
using WPFLocalizeExtension.Engine;

namespace Pharmacy.Presentation.ViewModel
{
    public class ChangePwdViewModel : ContainerViewModel
    {
        private string _oldPassword;
        private string _newPassword;
        private string _newPasswordConfirmation;
        private bool _showOldPassword;

        private ObservableConcurrentCollection<LanguageOption> _languageOptions;
        private LanguageOption _selectedLanguage;

        private readonly FileVersionInfo _versionInfo;
        private readonly DelegateCommand _changeLanguageCommand;

        private bool _isCapsLockPressed;

        private StringDataContract _message;
        public ICommand ChangeLanguageCommand
        {
            get
            {
                return _changeLanguageCommand;
            }
        }

        public ChangePwdViewModel()
            : base(typeof(ChangePwdViewModel).Name)
        {
            // ApplicationVersion and ShortApplicationVersion both read from this one snapshot,
            // taken once at construction.
            _versionInfo = FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetEntryAssembly().Location);

            _changeLanguageCommand = new DelegateCommand(ChangeLanguageExecute);

            SetupLocale();

            TestCapsLockState();
            // The command must exist before any password setter runs, because each of those
            // setters calls RaiseCanExecuteChanged on it.
            ChangePwdCommand = new DelegateCommand(ChangePwdExecute, ChangePwdCanExecute);

            // Only key-up events for the Capital key reach TestCapsLockState; OnCapseLockPressed
            // ignores every other key.
            EventManager.Subscribe<ShortcutKeyEvent>(OnCapseLockPressed);
        }

        public void ChangeLanguageExecute()
        {
            // This toggles to the first option that is not current. With English selected it picks
            // Français, and the reverse. If nothing is selected it picks the first option.
            SelectedLanguage = LanguageOptions.FirstOrDefault(s => s != SelectedLanguage);
        }

        private void SetupLocale()
        {
            LanguageOptions = new ObservableConcurrentCollection<LanguageOption>
            {
                new LanguageOption { Locale = "en-CA", DisplayName = "English" },
                new LanguageOption { Locale = "fr-CA", DisplayName = "Français" }
            };

            // The match uses Contains on the culture name. A UI culture of fr-CA selects Français,
            // but fr-FR contains neither locale, so the next line falls back to the first option,
            // English.
            var selectedLanguageOption = LanguageOptions.FirstOrDefault(s => Thread.CurrentThread.CurrentUICulture.Name.Contains(s.Locale));
            SelectedLanguage = selectedLanguageOption ?? LanguageOptions.FirstOrDefault();
        }

        private void OnCapseLockPressed(ShortcutKeyEvent shortcutKeyEvent)
        {
            if (shortcutKeyEvent.IsKeyUp && shortcutKeyEvent.Key == Key.Capital)
            {
                // The state is read back from the keyboard rather than flipped, so the indicator
                // cannot drift from the real key state.
                TestCapsLockState();
            }
        }

        public void TestCapsLockState()
        {
            IsCapsLockPressed = Keyboard.IsKeyToggled(Key.Capital);
        }

        public bool IsCapsLockPressed
        {
            get
            {
                return _isCapsLockPressed;
            }
            set
            {
                if (_isCapsLockPressed != value)
                {
                    _isCapsLockPressed = value;
                    RaisePropertyChanged(() => IsCapsLockPressed);
                }
            }
        }

        private bool _isOpen = true;

        public bool IsOpen
        {
            get
            {
                return _isOpen;
            }
            set
            {
                if (value == _isOpen)
                {
                    return;
                }

                _isOpen = value;
                RaisePropertyChanged(() => IsOpen);
            }
        }

        public ObservableConcurrentCollection<LanguageOption> LanguageOptions
        {
            get
            {
                return _languageOptions;
            }
            set
            {
                if (_languageOptions == value)
                {
                    return;
                }

                _languageOptions = value;
                RaisePropertyChanged(() => LanguageOptions);
            }
        }

        public LanguageOption SelectedLanguage
        {
            get
            {
                return _selectedLanguage;
            }
            set
            {
                if (_selectedLanguage == value)
                {
                    return;
                }

                _selectedLanguage = value;

                // A null selection keeps the current thread UI culture. Otherwise the culture
                // comes from the option's locale, and the next line copies it to the thread so
                // both stay the same.
                LocalizeDictionary.Instance.Culture = _selectedLanguage == null ? Thread.CurrentThread.CurrentUICulture : CultureInfo.GetCultureInfo(_selectedLanguage.Locale);
                Thread.CurrentThread.CurrentUICulture = LocalizeDictionary.Instance.Culture;
                RaisePropertyChanged(() => SelectedLanguage);
                // OtherLanguage depends on SelectedLanguage, so it must be refreshed here as well.
                RaisePropertyChanged(() => OtherLanguage);
            }
        }

        public string OtherLanguage
        {
            get
            {
                // Returns the display name of the option that is not selected, such as "Français"
                // while English is active. It returns an empty string when no other option exists.
                var otherLanguage = LanguageOptions.FirstOrDefault(s => s != SelectedLanguage);
                return otherLanguage == null ? "" : otherLanguage.DisplayName;
            }
        }

        public DelegateCommand ChangePwdCommand { get; private set; }

        [ValidationErrorHandling]
        private void ChangePwdExecute()
        {
            // Clears the inherited error flag and sets the success flag before closing. Code that
            // reacts to IsOpen becoming false therefore sees ExecuteChangePwd already true.
            IsInError = false;
            ExecuteChangePwd = true;
            IsOpen = false;
        }

        private bool ChangePwdCanExecute()
        {
            // Only checks that all three fields are non-empty. The IsPassword rule properties and
            // the confirmation match are not consulted here.
            return !string.IsNullOrEmpty(_oldPassword) && !string.IsNullOrEmpty(_newPassword) && !string.IsNullOrEmpty(_newPasswordConfirmation);
        }

        public string OldPassword
        {
            get
            {
                return _oldPassword;
            }
            set
            {
                if (value != _oldPassword)
                {
                    _oldPassword = value;
                    RaisePropertyChanged(() => OldPassword);
                    ChangePwdCommand.RaiseCanExecuteChanged();
                }
            }
        }

        public string NewPassword
        {
            get
            {
                return _newPassword;
            }
            set
            {
                if (value != _newPassword)
                {
                    _newPassword = value;
                    RaisePropertyChanged(() => NewPassword);

                    // A new password affects every rule indicator, including the confirmation
                    // match, so all of them are raised together.
                    RaiseNewPasswordValidations();

                    ChangePwdCommand.RaiseCanExecuteChanged();
                }
            }
        }

        public string NewPasswordConfirmation
        {
            get
            {
                return _newPasswordConfirmation;
            }
            set
            {
                if (value != _newPasswordConfirmation)
                {
                    _newPasswordConfirmation = value;
                    RaisePropertyChanged(() => NewPasswordConfirmation);
                    // A change to the confirmation can only affect the match indicator, so only
                    // that one is raised.
                    RaisePropertyChanged(() => IsPasswordMatchConfirmation);
                    ChangePwdCommand.RaiseCanExecuteChanged();
                }
            }
        }

        public bool ShowOldPassword
        {
            get
            {
                return _showOldPassword;
            }
            set
            {
                if (value != _showOldPassword)
                {
                    _showOldPassword = value;
                    RaisePropertyChanged(() => ShowOldPassword);
                }
            }
        }

        public string DisplayedMessage
        {
            get
            {
                return Message == null ? null : Message.Current;
            }
        }

        public StringDataContract Message
        {
            get
            {
                return _message;
            }
            set
            {
                // There is no equality check, so every assignment raises DisplayedMessage. The
                // Message property itself is not raised.
                _message = value;
                RaisePropertyChanged(() => DisplayedMessage);
            }
        }

        public string AppName { get; set; }

        public MessageType MessageType { get; set; }

        /// <summary>
        /// This is only ever set to true in this class and is never reset.
        /// </summary>
        public bool ExecuteChangePwd { get; private set; }

        public string ApplicationVersion
        {
            get
            {
                return _versionInfo.ProductVersion;
            }
        }

        public string ShortApplicationVersion
        {
            get
            {
                return _versionInfo.ProductMajorPart + "." + _versionInfo.ProductMinorPart;
            }
        }

        private void RaiseNewPasswordValidations()
        {
            RaisePropertyChanged(() => IsPasswordContainAlpha);
            RaisePropertyChanged(() => IsPasswordContainNum);
            RaisePropertyChanged(() => IsPasswordContainSpec);
            RaisePropertyChanged(() => IsPasswordContainLowerCase);
            RaisePropertyChanged(() => IsPasswordContainUpperCase);
            RaisePropertyChanged(() => IsPasswordValidLength);
            RaisePropertyChanged(() => IsPasswordMatchConfirmation);
        }

        public bool IsPasswordContainAlpha
        {
            get
            {
                // All of the rule properties return false for a null or empty NewPassword.
                return !string.IsNullOrEmpty(NewPassword) && NewPassword.Any(char.IsLetter);
            }
        }

        public bool IsPasswordContainNum
        {
            get
            {
                return !string.IsNullOrEmpty(NewPassword) && NewPassword.Any(char.IsDigit);
            }
        }

        public bool IsPasswordContainSpec
        {
            get
            {
                // A character counts as special if it is punctuation, such as "!", or a symbol,
                // such as "+". A space is neither, so it does not count.
                return !string.IsNullOrEmpty(NewPassword) && NewPassword.Any(i => char.IsPunctuation(i) || char.IsSymbol(i));
            }
        }

        public bool IsPasswordContainLowerCase
        {
            get
            {
                return !string.IsNullOrEmpty(NewPassword) && NewPassword.Any(char.IsLower);
            }
        }

        public bool IsPasswordContainUpperCase
        {
            get
            {
                return !string.IsNullOrEmpty(NewPassword) && NewPassword.Any(char.IsUpper);
            }
        }

        public bool IsPasswordValidLength
        {
            get
            {
                // Length counts UTF-16 chars, so a character outside the basic multilingual plane
                // counts as two.
                return !string.IsNullOrEmpty(NewPassword) && (NewPassword.Length >= 8);
            }
        }

        public bool IsPasswordMatchConfirmation
        {
            get
            {
                // The comparison is ordinal and case-sensitive. The result is false when
                // NewPassword is empty, even if the confirmation is also empty.
                return !string.IsNullOrEmpty(NewPassword) && NewPassword.Equals(NewPasswordConfirmation);
            }
        }
    }
}
