// Stand-in for Prism 4 (Microsoft.Practices.Prism.Regions): navigation context, result, journal and query, written from the callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Microsoft.Practices.Prism.Regions
{
    /// <summary>
    /// The query part of a navigation address: name and value pairs.
    /// </summary>
    public class UriQuery : IEnumerable<KeyValuePair<string, string>>
    {
        private readonly List<KeyValuePair<string, string>> _entries = new List<KeyValuePair<string, string>>();

        public UriQuery()
        {
        }

        /// <summary>
        /// Reads a query such as "?a=1&amp;b=2".
        /// </summary>
        public UriQuery(string query)
        {
            if (string.IsNullOrEmpty(query))
                return;

            foreach (var pair in query.TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var separator = pair.IndexOf('=');
                if (separator < 0)
                    Add(null, Uri.UnescapeDataString(pair));
                else
                    Add(Uri.UnescapeDataString(pair.Substring(0, separator)), Uri.UnescapeDataString(pair.Substring(separator + 1)));
            }
        }

        /// <summary>
        /// The value of the first entry of that name, or null.
        /// </summary>
        public string this[string key]
        {
            get
            {
                foreach (var entry in _entries)
                {
                    if (string.Equals(entry.Key, key, StringComparison.Ordinal))
                        return entry.Value;
                }
                return null;
            }
        }

        public void Add(string key, string value)
        {
            _entries.Add(new KeyValuePair<string, string>(key, value));
        }

        public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
        {
            return _entries.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// "?a=1&amp;b=2", or an empty string when there is no entry.
        /// </summary>
        public override string ToString()
        {
            if (_entries.Count == 0)
                return string.Empty;

            var builder = new StringBuilder();
            var first = true;
            foreach (var entry in _entries)
            {
                builder.Append(first ? '?' : '&');
                first = false;
                builder.Append(Uri.EscapeDataString(entry.Key));
                builder.Append('=');
                builder.Append(Uri.EscapeDataString(entry.Value ?? string.Empty));
            }
            return builder.ToString();
        }
    }

    /// <summary>
    /// A navigation request: the service that runs it, the address and its parameters.
    /// </summary>
    public class NavigationContext
    {
        public NavigationContext(IRegionNavigationService navigationService, Uri uri)
        {
            NavigationService = navigationService;
            Uri = uri;
            Parameters = uri != null ? UriParsingHelper.ParseQuery(uri) : new UriQuery();
        }

        public IRegionNavigationService NavigationService { get; private set; }

        public Uri Uri { get; private set; }

        public UriQuery Parameters { get; private set; }
    }

    /// <summary>
    /// The outcome of a navigation: true, false (refused), or the error that stopped it.
    /// </summary>
    public class NavigationResult
    {
        public NavigationResult(NavigationContext context, bool? result)
        {
            Context = context;
            Result = result;
        }

        public NavigationResult(NavigationContext context, Exception error)
        {
            Context = context;
            Error = error;
            Result = false;
        }

        public NavigationContext Context { get; private set; }

        public bool? Result { get; private set; }

        public Exception Error { get; private set; }
    }

    public class RegionNavigationEventArgs : EventArgs
    {
        public RegionNavigationEventArgs(NavigationContext navigationContext)
        {
            NavigationContext = navigationContext ?? throw new ArgumentNullException(nameof(navigationContext));
        }

        public NavigationContext NavigationContext { get; private set; }

        public Uri Uri
        {
            get { return NavigationContext.Uri; }
        }
    }

    public class RegionNavigationFailedEventArgs : EventArgs
    {
        public RegionNavigationFailedEventArgs(NavigationContext navigationContext, Exception error)
        {
            NavigationContext = navigationContext ?? throw new ArgumentNullException(nameof(navigationContext));
            Error = error;
        }

        public NavigationContext NavigationContext { get; private set; }

        public Exception Error { get; private set; }

        public Uri Uri
        {
            get { return NavigationContext.Uri; }
        }
    }

    /// <summary>
    /// One journal entry: the address navigated to.
    /// </summary>
    public class RegionNavigationJournalEntry : IRegionNavigationJournalEntry
    {
        public Uri Uri { get; set; }

        public override string ToString()
        {
            return Uri != null ? Uri.ToString() : base.ToString();
        }
    }

    /// <summary>
    /// The back and forward history of a region: going back or forward navigates the region again.
    /// </summary>
    public class RegionNavigationJournal : IRegionNavigationJournal
    {
        private readonly Stack<IRegionNavigationJournalEntry> _backStack = new Stack<IRegionNavigationJournalEntry>();
        private readonly Stack<IRegionNavigationJournalEntry> _forwardStack = new Stack<IRegionNavigationJournalEntry>();
        private bool _isNavigatingInternal;

        public IRegionNavigationService NavigationTarget { get; set; }

        public IRegionNavigationJournalEntry CurrentEntry { get; private set; }

        public bool CanGoBack
        {
            get { return _backStack.Count > 0; }
        }

        public bool CanGoForward
        {
            get { return _forwardStack.Count > 0; }
        }

        public void GoBack()
        {
            if (!CanGoBack)
                return;

            var entry = _backStack.Peek();
            InternalNavigate(entry, result =>
            {
                if (result)
                {
                    if (CurrentEntry != null)
                        _forwardStack.Push(CurrentEntry);
                    _backStack.Pop();
                    CurrentEntry = entry;
                }
            });
        }

        public void GoForward()
        {
            if (!CanGoForward)
                return;

            var entry = _forwardStack.Peek();
            InternalNavigate(entry, result =>
            {
                if (result)
                {
                    if (CurrentEntry != null)
                        _backStack.Push(CurrentEntry);
                    _forwardStack.Pop();
                    CurrentEntry = entry;
                }
            });
        }

        /// <summary>
        /// Records a navigation made outside the journal: the current entry goes back, forward is cleared.
        /// </summary>
        public void RecordNavigation(IRegionNavigationJournalEntry entry)
        {
            if (_isNavigatingInternal)
                return;

            if (CurrentEntry != null)
                _backStack.Push(CurrentEntry);
            _forwardStack.Clear();
            CurrentEntry = entry;
        }

        public void Clear()
        {
            CurrentEntry = null;
            _backStack.Clear();
            _forwardStack.Clear();
        }

        private void InternalNavigate(IRegionNavigationJournalEntry entry, Action<bool> callback)
        {
            _isNavigatingInternal = true;
            NavigationTarget.RequestNavigate(entry.Uri, result =>
            {
                _isNavigatingInternal = false;
                callback(result.Result == true);
            });
        }
    }

    /// <summary>
    /// Splits a navigation address into its target name and its query.
    /// </summary>
    internal static class UriParsingHelper
    {
        public static string GetQuery(Uri uri)
        {
            var text = uri.IsAbsoluteUri ? uri.Query : uri.OriginalString;
            var index = text.IndexOf('?');
            return index >= 0 ? text.Substring(index) : string.Empty;
        }

        public static string GetAbsolutePath(Uri uri)
        {
            if (uri.IsAbsoluteUri)
                return uri.AbsolutePath;

            var text = uri.OriginalString;
            var index = text.IndexOf('?');
            return index >= 0 ? text.Substring(0, index) : text;
        }

        public static UriQuery ParseQuery(Uri uri)
        {
            return new UriQuery(GetQuery(uri));
        }

        /// <summary>
        /// The view name of the address: "PatientView?Parameter=k" gives "PatientView".
        /// </summary>
        public static string GetTargetContract(Uri uri)
        {
            var path = GetAbsolutePath(uri);
            return path.TrimStart('/').Split('/').LastOrDefault() ?? string.Empty;
        }
    }
}
