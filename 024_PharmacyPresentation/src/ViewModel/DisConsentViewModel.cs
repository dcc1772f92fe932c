/*
 * Handles DIS consent for the active patient. The user either types a patient keyword or picks an
 * override reason, and each choice disables the other. OK becomes available once either is
 * present. OkExecute validates the keyword only when no reason is picked, stores a DisConsent in
 * Consent and sets IsOpen to false, so the caller should read Consent after the popup closes.
 */
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.DIS;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Converter;
using Pharmacy.Presentation.Helpers;
using System.Text.RegularExpressions;

namespace Pharmacy.Presentation.ViewModel
{
    public class DisConsentViewModel : ContainerViewModel
    {
        public string PatientName { get; set; }
        private string _keyword;
        /// <summary>
        /// Typing a keyword disables the reason list through IsOverrideReasonEnable and
        /// re-evaluates the OK command.
        /// </summary>
        public string Keyword
        {
            get => _keyword;
            set
            {
                _keyword = value;
                RaisePropertyChanged(() => Keyword);
                RaisePropertyChanged(() => IsOverrideReasonEnable);
                _okCommand.RaiseCanExecuteChanged();
            }
        }

        private string _message;
        public string Message
        {
            get => _message;
            set
            {
                _message = value;
                RaisePropertyChanged(() => Message);
            }
        }

        private ConsentOverrideReason? _selectedOverrideReason;
        public ConsentOverrideReason? SelectedOverrideReason
        {
            get => _selectedOverrideReason;
            set
            {
                _selectedOverrideReason = value;
                RaisePropertyChanged(() => SelectedOverrideReason);
                RaisePropertyChanged(() => IsKeywordEnable);
                _okCommand.RaiseCanExecuteChanged();
            }
        }
        /// <summary>
        /// The two flags are mutually exclusive: a selected reason disables the keyword box, and a
        /// non-empty keyword disables the reason list.
        /// </summary>
        public bool IsKeywordEnable => !SelectedOverrideReason.HasValue;
        public bool IsOverrideReasonEnable => string.IsNullOrEmpty(Keyword);
        /// <summary>
        /// Built on the first read and reused afterwards.
        /// </summary>
        private ObservableConcurrentCollection<EnumViewModel<ConsentOverrideReason>> _overrideReasons;
        public ObservableConcurrentCollection<EnumViewModel<ConsentOverrideReason>> OverrideReasons
        {
            get
            {
                if (_overrideReasons == null)
                {
                    _overrideReasons = EnumViewModel<ConsentOverrideReason>.GetItems(new ConsentOverrideReasonConverter(), null);
                }
                return _overrideReasons;
            }
        }
        private readonly DelegateCommand _okCommand;

        public ICommand OkCommand => _okCommand;
        public DisConsent Consent { get; set; }

        private bool _isOpen = true;
        /// <summary>
        /// PatientName is computed once, only if a patient is active at construction, and stays
        /// null otherwise.
        /// </summary>
        public DisConsentViewModel() : base(typeof(DisConsentViewModel).Name)
        {
            if (ViewModelFactory.ApplicationContext.ActivePatient != null)
            {
                PatientName = string.Format(Resources.DisConsentViewModel.PatientFullName,
                ViewModelFactory.ApplicationContext.ActivePatient.FirstName,
                ViewModelFactory.ApplicationContext.ActivePatient.LastName);
            }
            _okCommand = new DelegateCommand(OkExecute, OkCanExecute);
        }
        bool OkCanExecute()
        {
            if (_selectedOverrideReason.HasValue || !string.IsNullOrEmpty(_keyword))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// When a reason is selected the keyword is not checked. When it is not, a keyword like
        /// "abc-123" fails validation, Message is set and the popup stays open.
        /// </summary>
        void OkExecute()
        {
            Message = string.Empty;

            if (!_selectedOverrideReason.HasValue && !ValidateKeyword(_keyword))
            {
                Message = Resources.DisConsentViewModel.InvalidKeywordFormat;
                return;
            }
            // A keyword-only consent is recorded with the reason ConsentObtained.
            Consent = new DisConsent()
            {
                PatientKeyword = _keyword,
                OverrideReason = SelectedOverrideReason ?? ConsentOverrideReason.ConsentObtained
            };
            IsOpen = false;
        }
        /// <summary>
        /// Equal values are ignored, so closing twice raises only one notification.
        /// </summary>
        public bool IsOpen
        {
            get => _isOpen;
            set
            {
                if (value == _isOpen)
                    return;
                _isOpen = value;
                base.RaisePropertyChanged(() => IsOpen);
            }
        }
        /// <summary>
        /// Accepts 1 to 15 ASCII letters or digits. "Ab12" passes; null, empty, "é1" or a
        /// 16-character string fail.
        /// </summary>
        public bool ValidateKeyword(string keyword)
        {
            if (keyword == null)
                return false;
            return Regex.IsMatch(keyword, "^[a-zA-Z0-9]{1,15}$");
        }
    }
}
