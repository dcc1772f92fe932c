/*
 * Provides the bindable state of one row in the service check list: expansion, selection, checked
 * and busy flags plus name, tooltip, busy text and status image, and each setter raises a change
 * only when the value differs. MainViewModel fills its list with WebServiceTreeItem instances
 * stored as this type, and SaveThenCheck sets IsChecked on each of them. The four bool properties
 * are virtual, so a derived item can react when they change. Childrens returns null, so rows have
 * no nested items.
 */
using System.Collections.ObjectModel;
using GalaSoft.MvvmLight;

namespace Pharmacy.Setup.Client.Config.ViewModel
{
    public class ValidateTreeItem : ViewModelBase
    {
        private bool _isExpanded;
        private bool _isSelected;
        private bool _isChecked;
        private bool _isBusy;
        private string _name;

        private string _tooltip;
        private string _busyMsg;
        private string _uriStatusImg;

        public virtual bool IsExpanded
        {
            get
            {
                return _isExpanded;
            }

            set
            {
                if (_isExpanded == value)
                {
                    return;
                }

                _isExpanded = value;
                RaisePropertyChanged(() => IsExpanded);
            }
        }

        public virtual bool IsSelected
        {
            get
            {
                return _isSelected;
            }

            set
            {
                if (_isSelected == value)
                {
                    return;
                }

                _isSelected = value;
                RaisePropertyChanged(() => IsSelected);
            }
        }

        /// <summary>
        /// Setting this to true is how MainViewModel asks each row to run its check; assigning the
        /// same value again raises no change.
        /// </summary>
        public virtual bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                if (_isChecked == value) return;
                _isChecked = value;
                RaisePropertyChanged(() => IsChecked);
            }
        }

        public virtual bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                if (_isBusy == value) return;
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        /// <summary>
        /// Holds a string for the row's status image; nothing shown here sets it.
        /// </summary>
        public string UriStatusImg
        {
            get { return _uriStatusImg; }
            set
            {
                if (_uriStatusImg == value) return;
                _uriStatusImg = value;
                RaisePropertyChanged(() => UriStatusImg);
            }
        }

        public string BusyMessage
        {
            get { return _busyMsg; }
            set
            {
                if (_busyMsg == value) return;
                _busyMsg = value;
                RaisePropertyChanged(() => BusyMessage);
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }

            set
            {
                if (_name == value)
                {
                    return;
                }

                _name = value;
                RaisePropertyChanged(() => Name);
            }
        }

        public string ToolTip
        {
            get
            {
                return _tooltip;
            }

            set
            {
                if (_tooltip == value)
                {
                    return;
                }

                _tooltip = value;
                RaisePropertyChanged(() => ToolTip);
            }
        }

        /// <summary>
        /// Always null, so a tree binding finds no child rows under any item.
        /// </summary>
        public ReadOnlyObservableCollection<ValidateTreeItem> Childrens {get { return null; }}


    }
}
