/*
 * Wraps a nullable ARPrePayMode value with its localized display text for binding. Assigning Value
 * re-derives Text through EnumHelper.GetLocalizedText, and the private Text setter raises the
 * change notification.
 */
using Pharmacy.Presentation.Container;
using Infrastructure.DataContract.Helper;
using Pharmacy.DataContract.AR.Enum;

namespace Pharmacy.Presentation.ViewModel
{
    public class ARPrePayModeViewModel : ContainerViewModel
    {
        private ARPrePayMode? _arPrePayMode;
        private string _text;

        public ARPrePayModeViewModel(ARPrePayMode? arPrePayMode)
            : base(typeof (ARPrePayModeViewModel).Name)
        {
            Value = arPrePayMode;
        }

        /// <summary>
        /// Setting Value always recomputes Text, even when the new value equals the old one.
        /// </summary>
        public ARPrePayMode? Value
        {
            get { return _arPrePayMode; }
            set
            {
                _arPrePayMode = value;
                RefreshLocalization();
            }
        }

        public string Text
        {
            get { return _text; }
            private set
            {
                _text = value;
                RaisePropertyChanged(() => Text);
            }
        }

        /// <summary>
        /// Public so callers can re-read the localized text without changing Value; Text is never
        /// set from anywhere else.
        /// </summary>
        public void RefreshLocalization()
        {
            Text = EnumHelper.GetLocalizedText(_arPrePayMode);
        }
    }
}
