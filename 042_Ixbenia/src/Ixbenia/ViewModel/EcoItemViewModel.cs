/*
 * Base view model for selectable items; each one gets a fresh Guid string, which the viewer
 * matches against Border tags to scroll to it.
 */
using System;
using System.Windows;

namespace Ixbenia.ViewModel
{
    public class EcoItemViewModel : ViewModelBase
    {
        public string Guid { get; private set; }

        public int Index { get; private set; }

        private bool _isSelected = false;

        public EcoItemViewModel(int index)
        {
            Index = index;
            Guid = System.Guid.NewGuid().ToString();
        }

        public bool Selected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                _isSelected = value;
                // Raised on every set, even when the value is unchanged.
                NotifyPropertyChanged("Selected");
            }
        }
    }
}
