using Infrastructure.DataContract;
using Pharmacy.Presentation.Container.Interface;
using System;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// IBaseSearchViewModel interface
    /// </summary>
    public interface IBaseSearchViewModel :
        IContainerViewModel
    {
        /// <summary>
        /// ParentSearchResultDataContract
        /// </summary>
        DataContractBase ParentSearchResultDataContract { get; set; }

        /// <summary>
        /// SearchResultChosenEvent
        /// </summary>
        event EventHandler<SearchResultChosenEventArgs> SearchResultChosenEvent;
        /// <summary>
        /// SearchResultClearedEvent
        /// </summary>
        event EventHandler<SearchResultClearedEventArgs> SearchResultClearedEvent;
        /// <summary>
        /// SearchResultErrorsChangedEvent
        /// </summary>
        event EventHandler<SearchResultErrorsChangedEventArgs> SearchResultErrorsChangedEvent;

        /// <summary>
        /// OnLostFocus method
        /// </summary>
        /// <param name="acceptFreeText">Accept free text choose when lost focus when not an exact match to a search result</param>
        void OnLostFocus(bool acceptFreeText);
    }
}
