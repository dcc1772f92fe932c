/*
 * Carries a changed search string and whether that change may set the dirty flag.
 */
using System;
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.ViewModel
{
    public class SearchStringChangedEventArgs : EventArgs
    {
        public string NewValue;
        public bool CanSetDirtyFlag;
    }
}
