/*
 * Button view model that holds the text, image and key tip, notifying on each set, and derives
 * visibility from the application's hard-coded button collection for the current context and this
 * button's id. Changing the context or the language re-raises the affected properties so bindings
 * refresh.
 */
using System;
using System.Globalization;
using Infrastructure.Common;
using Infrastructure.DataContract.Common;
using Infrastructure.WPF.KeyTips;
using Pharmacy.Presentation.Common;
using Pharmacy.Presentation.Composite;

namespace Pharmacy.Presentation.Module.Shell.CompositeViewModels
{
    public class ButtonViewModelBase : CompositeViewModel
    {
        private ButtonCommandContext _currentContext;
        private StringDataContract _text;
        private string _imagePath;
        private KeyTip _keyTip;

        public ButtonHardCodedCollection ButtonHardCodedCollection
        {
            // Looked up through the application context on every read, not cached.
            get { return ViewModelFactory.ApplicationContext.GetButtonHardCodedCollection(); }
        }

        public virtual ButtonCommandContext CurrentContext
        {
            get { return _currentContext; }
            set
            {
                _currentContext = value;
                // IsButtonVisible has no setter, so it is notified here because its result depends
                // on the context.
                RaisePropertyChanged(() => IsButtonVisible);
            }
        }

        public bool IsButtonVisible { get { return ButtonHardCodedCollection.IsButtonVisibleInContext(CurrentContext, ButtonUniqueId); } }
        /// <summary>
        /// Setting this raises no notification, so changing the id alone leaves visibility bindings
        /// stale.
        /// </summary>
        public Guid ButtonUniqueId { get; set; }

        public StringDataContract Text
        {
            get { return _text; }
            set
            {
                _text = value;
                RaisePropertyChanged(() => Text);
            }
        }

        public string ImagePath
        {
            get { return _imagePath; }
            set
            {
                _imagePath = value;
                RaisePropertyChanged(() => ImagePath);
            }
        }

        public KeyTip KeyTip
        {
            get { return _keyTip; }
            set
            {
                _keyTip = value;
                RaisePropertyChanged(() => KeyTip);
            }
        }

        public override void OnLanguageChange(CultureInfo culture)
        {
            // The value is unchanged; the notification only makes bindings re-read it for the new
            // culture.
            RaisePropertyChanged(() => Text);
            base.OnLanguageChange(culture);
        }
    }


}
