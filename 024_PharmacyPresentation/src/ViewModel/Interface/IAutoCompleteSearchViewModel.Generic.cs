using Pharmacy.DataContract.Common;
using System;
using System.Windows;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// IAutoCompleteSearchViewModel interface
    /// </summary>
    public interface IAutoCompleteSearchViewModel<TSearchResultDataContract> :
        IBaseSearchViewModel<TSearchResultDataContract>,
        IAutoCompleteSearchViewModel
    {
        /// <summary>
        /// SearchString
        /// </summary>
        string SearchString { get; set; }

        /// <summary>
        /// ActualTextBoxValue
        /// </summary>
        string ActualTextBoxValue { get; }

        /// <summary>
        /// IsSearchStringFocused
        /// </summary>
        bool IsSearchStringFocused { get; set; }

        /// <summary>
        /// The ClearSearchStringDirtyFlag method 
        /// </summary>
        void ClearSearchStringDirtyFlag();

        /// <summary>
        /// The GatherSearchStringDirtyFlag method 
        /// </summary>
        /// <param name="dirtyFlagsDataContract">Set of dirty flags</param>
        void GatherSearchStringDirtyFlag(DirtyFlagsDataContract dirtyFlagsDataContract);

        /// <summary>
        /// The RestoreSearchStringDirtyFlag method 
        /// </summary>
        /// <param name="dirtyFlagsDataContract">Set of dirty flags</param>
        void RestoreSearchStringDirtyFlag(DirtyFlagsDataContract dirtyFlagsDataContract);

        /// <summary>
        /// The SetSearchStringValue
        /// </summary>
        /// <param name="searchStringValue">New SetSearchStringValue value</param>
        /// <param name="forceSearch">New searchstring forced to search even if not from lost focus</param>
        /// <param name="bypassCanSearch">New searchstring forced to search even if not from lost focus and CanSearch is false</param>
        void SetSearchStringValue(string searchStringValue, 
            bool forceSearch = false, 
            bool bypassCanSearch = false,
            Guid? searchItemUniqueId = null);

        /// <summary>
        /// The PutSearchStringValueInError
        /// </summary>
        /// <param name="errorMessage">Error message to put in error in the searchstring textbox</param>
        void PutSearchStringValueInError(string errorMessage);

        /// <summary>
        /// SearchStringChangingEvent
        /// </summary>
        event EventHandler<SearchStringChangedEventArgs> SearchStringChangingEvent;
        /// <summary>
        /// SearchStringChangedEvent
        /// </summary>
        event EventHandler<SearchStringChangedEventArgs> SearchStringChangedEvent;
        /// <summary>
        /// OnVisibilityChanged
        /// </summary>
        event EventHandler<DependencyPropertyChangedEventArgs> OnVisibilityChanged;
    }
}
