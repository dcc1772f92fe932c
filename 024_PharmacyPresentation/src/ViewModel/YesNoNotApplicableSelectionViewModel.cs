using Microsoft.Practices.Prism.ViewModel;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// Contains the selection and corresponding notifications for a set of radio buttons Undefined, Yes, No, and Not Applicable.   
    /// </summary>
    public class YesNoNotApplicableSelectionViewModel : NotificationObject
    {
        /// <summary>
        /// The four booleans mirror _selection so each radio button can bind two-way to its own
        /// flag.
        /// </summary>
        private YesNoNotApplicable _selection;
        private bool _undefinedValue;
        private bool _yesValue;
        private bool _noValue;
        private bool _notApplicationValue;

        /// <summary>
        /// Gets or sets the radio buttons' selected value
        /// </summary>
        public YesNoNotApplicable Selection
        {
            get => _selection;
            // Setting Selection recomputes all four flags, leaving exactly one true. This setter
            // raises no notification for Selection itself; only the flags notify.
            set
            {
                _selection = value;
                UndefinedValue = _selection == YesNoNotApplicable.Undefined;
                YesValue = _selection == YesNoNotApplicable.Yes;
                NoValue = _selection == YesNoNotApplicable.No;
                NotApplicableValue = _selection == YesNoNotApplicable.NotApplicable;
            }
        }

        /// <summary>
        /// If true, then the "Undefined" radio button has been checked.
        /// </summary>
        public bool UndefinedValue
        {
            get => _undefinedValue;
            set
            {
                // Unchecking a button only clears its flag and leaves _selection alone, so a
                // button becoming unchecked as another is checked cannot undo the new choice.
                _undefinedValue = value;
                if (value)
                {
                    // The backing field is written directly, so a checked button does not re-enter
                    // Selection and reset the other flags, and no Selection change is raised.
                    _selection = Infrastructure.DataContract.Enum.YesNoNotApplicable.Undefined;
                }
                RaisePropertyChanged(() => UndefinedValue);
            }
        }

        /// <summary>
        /// If true, then the "Yes" radio button has been checked.
        /// </summary>
        public bool YesValue
        {
            get => _yesValue;
            set
            {
                _yesValue = value;
                if (value)
                {
                    _selection = Infrastructure.DataContract.Enum.YesNoNotApplicable.Yes;
                }
                RaisePropertyChanged(() => YesValue);
            }
        }

        /// <summary>
        /// If true, then the "No" radio button has been checked.
        /// </summary>
        public bool NoValue
        {
            get => _noValue;
            set
            {
                _noValue = value;
                if (value)
                {
                    _selection = Infrastructure.DataContract.Enum.YesNoNotApplicable.No;
                }
                RaisePropertyChanged(() => NoValue);
            }
        }

        /// <summary>
        /// If true, then the "Not Applicable" radio button has been checked.
        /// </summary>
        public bool NotApplicableValue
        {
            get => _notApplicationValue;
            set
            {
                _notApplicationValue = value;
                if (value)
                {
                    _selection = Infrastructure.DataContract.Enum.YesNoNotApplicable.NotApplicable;
                }
                RaisePropertyChanged(() => NotApplicableValue);
            }
        }
    }
}
