/*
 * Asynchronous search source: results for a filter string or a selected item come back through a
 * callback rather than as a return value.
 */
using System;
using System.Collections.Generic;

namespace Infrastructure.WPF.TokenizedTextBox.Implementation
{
    public interface ITokenSearchProvider
    {
        void QueryDataSourceAsync(string filter, Action<IEnumerable<object>> callback);
        void SelectedItemAsync(object selectedItem, Action<IEnumerable<object>> callback);
    }
}
