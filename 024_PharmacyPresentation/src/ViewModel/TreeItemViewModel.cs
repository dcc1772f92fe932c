using System.Globalization;
using Pharmacy.Presentation.Container;
using Global = Pharmacy.Presentation.Resources.Global;

namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// Base for the rows of a tree view: selection, expansion and a three-state check box.
    /// Derived rows react through OnSelectionChange and OnChecked.
    /// </summary>
    public abstract class TreeItemViewModel : ContainerViewModel
    {
        #region Field

        private bool _isSelected;
        private bool _isExpanded;
        private bool? _isChecked = false;

        #endregion

        #region Constructor

        protected TreeItemViewModel(string name) : base(name)
        {
        }

        #endregion

        #region Property

        /// <summary>
        /// Set by the tree view; a change calls OnSelectionChange.
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected == value)
                {
                    return;
                }

                _isSelected = value;
                RaisePropertyChanged(() => IsSelected);
                OnSelectionChange();
            }
        }

        /// <summary>
        /// Set by the tree view; becoming true calls OnExpand, becoming false OnHide.
        /// </summary>
        public bool IsExpanded
        {
            get { return _isExpanded; }
            set
            {
                if (_isExpanded == value)
                {
                    return;
                }

                _isExpanded = value;
                RaisePropertyChanged(() => IsExpanded);
                if (_isExpanded)
                {
                    OnExpand();
                }
                else
                {
                    OnHide();
                }
            }
        }

        /// <summary>
        /// Null when only some children are checked. A change made here counts as a manual check.
        /// </summary>
        public bool? IsChecked
        {
            get { return _isChecked; }
            set { SetIsChecked(value, false); }
        }

        /// <summary>
        /// IsChecked as it was before its last change.
        /// </summary>
        public bool? PreviousCheckState { get; private set; }

        #endregion

        #region Method

        /// <summary>
        /// Checks or unchecks the row for the program, not the user; OnChecked is told so.
        /// </summary>
        public void SetIsCheckedViaAutomaticSelection(bool? value)
        {
            SetIsChecked(value, true);
        }

        private void SetIsChecked(bool? value, bool automaticSelection)
        {
            if (_isChecked == value)
            {
                return;
            }

            PreviousCheckState = _isChecked;
            _isChecked = value;
            RaisePropertyChanged(() => IsChecked);
            OnChecked(automaticSelection);
        }

        /// <summary>
        /// Called after IsSelected changed.
        /// </summary>
        protected virtual void OnSelectionChange()
        {
        }

        /// <summary>
        /// Called each time IsExpanded becomes true.
        /// </summary>
        protected virtual void OnExpand()
        {
        }

        /// <summary>
        /// Called each time IsExpanded becomes false.
        /// </summary>
        protected virtual void OnHide()
        {
        }

        /// <summary>
        /// Called after IsChecked changed; automaticSelection is true when the program set it.
        /// </summary>
        protected virtual void OnChecked(bool automaticSelection)
        {
        }

        /// <summary>
        /// Culture of the active user, or the UI culture when none is set.
        /// </summary>
        protected CultureInfo GetCultureInfo()
        {
            var cultureName = ViewModelFactory.ApplicationContext?.ActiveCultureName;

            return string.IsNullOrEmpty(cultureName) ? CultureInfo.CurrentUICulture : CultureInfo.GetCultureInfo(cultureName);
        }

        /// <summary>
        /// Text of a resource in the culture of GetCultureInfo; rows with their own resources
        /// override it.
        /// </summary>
        protected virtual string ReadResource(string resourceName)
        {
            return Global.ResourceManager.GetString(resourceName, GetCultureInfo());
        }

        #endregion
    }
}
