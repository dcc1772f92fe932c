/*
 * Splits a token autocomplete view into three contracts, each raising property-change
 * notifications. The core view offers focus, size, a Tokens collection view, a Selected event and
 * callback-based item retrieval. An optional part filters through a search provider and signals
 * when its data updates, and another filters a static source one item at a time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Infrastructure.WPF.TokenizedTextBox.Implementation
{
    public interface ITokenAutoCompleteView : INotifyPropertyChanged
    {
        ITokenCollectionProvider SelectedTokenCollectionProvider { get; set; }

        bool Focus();
        double ActualHeight { get; }
        double ActualWidth { get; }
        event EventHandler<EventArgs> Selected;
        ICollectionView Tokens { get; set; }
        void GetCurrentItems(Action<IEnumerable<object>> callback);
    }

    public interface ITokenAutoCompleteViewSearchProviderEnabled : INotifyPropertyChanged
    {
        void SearchProviderFilter(string searchString);
        ITokenSearchProvider SearchProvider { get; set; }
        event EventHandler<EventArgs> SearchProviderDataUpdated;
    }

    public interface ITokenAutoCompleteViewStaticSource : INotifyPropertyChanged
    {
        bool Filter(string searchString, object o);
    }
}
