using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Pharmacy.RichDocument
{
    /// <summary>
    /// Parser class for page range.
    /// </summary>
    public static class PageRangeParser
    {
        #region Fields

        /// <summary>
        /// PageRange regular expression.
        /// </summary>
        private static readonly Regex PageRangeRegex =
              new Regex("^(\\d+(\\s*-\\s*\\d+)?)(\\s*,\\s*(\\d+(\\s*-\\s*\\d+)?))*$");

        #endregion
        #region Public Methods

        /// <summary>
        /// Parses the page range and returns specified page indexes by page range.
        /// </summary>
        /// <param name="pageRange">Page range. For example "3-6,8,10"</param>
        /// <param name="totalPages">Total number of pages.</param>
        /// <returns>List of zero-based page indexes.</returns>
        public static List<int> ParsePageRange(string pageRange, int totalPages)
        {
            // SortedSet keeps the result ascending and drops duplicates, so "3,3,2" yields indexes
            // 1 and 2 once each.
            var pageIndexs = new SortedSet<int>();
            var pageRangeItems = ParseContinuousRanges(pageRange);

            // A blank or wholly unparsable range means the whole document, 0 to totalPages-1.
            if (pageRangeItems == null)
            {
                return Enumerable.Range(0, totalPages).ToList();
            }

            foreach (var region in pageRangeItems)
            {
                int lastPage = region.ToPage < totalPages ? region.ToPage : totalPages;
                for (long i = region.FromPage; i <= lastPage; i++)
                {
                    // Pages past totalPages are silently dropped; with totalPages 5, "4-9" gives
                    // indexes 3 and 4.
                    if (i >= 1 && i <= totalPages)
                        pageIndexs.Add((int)(i - 1));
                }
            }
            // If every requested page was out of range, fall back to all pages rather than an
            // empty list.
            if (pageIndexs.Count > 0)
                return pageIndexs.ToList();
            else
                return Enumerable.Range(0, totalPages).ToList();

        }

        /// <summary>
        /// Parse page range.
        /// </summary>
        /// <param name="pageRange">For example: 5-8,9-10. will parse to the single range 5-10</param>
        /// <returns>
        /// Returns null if the pageRange is null or parsed failed.
        /// </returns>
        public static List<PageRangeItem> ParseContinuousRanges(string pageRange)
        {
            if (string.IsNullOrWhiteSpace(pageRange))
                return null;

            var pageNumberList = new List<PageRangeItem>();
            // Splitting on commas tolerates empty parts such as "1,,3" or a trailing comma, which
            // are skipped below.
            var splitPageRange = pageRange.Split(',');
            foreach (var range in splitPageRange)
            {
                var trimRange = range.Trim();
                if (string.IsNullOrEmpty(trimRange))
                {
                    continue;
                }

                // Only the first dash splits the item; "2-4-6" leaves "4-6" on the right, which
                // fails TryParse, so the item is ignored.
                var separatorIndex = trimRange.IndexOf('-');
                if (separatorIndex >= 0)
                {
                    int fromPageNumber;
                    int toPageNumber;
                    if (int.TryParse(trimRange.Substring(0, separatorIndex).Trim(), out fromPageNumber) &&
                         int.TryParse(trimRange.Substring(separatorIndex + 1).Trim(), out toPageNumber))
                    {
                        // Reversed ranges such as "8-3" and zero or negative pages are skipped,
                        // not treated as errors.
                        if (fromPageNumber > toPageNumber || fromPageNumber <= 0 || toPageNumber <= 0)
                        {
                            continue;
                        }

                        // Each range is kept as a single item, so its size does not depend on
                        // the numbers typed.
                        pageNumberList.Add(new PageRangeItem(fromPageNumber, toPageNumber));
                    }
                }
                else
                {
                    int index;
                    if (int.TryParse(trimRange, out index) && index > 0)
                        pageNumberList.Add(new PageRangeItem(index, index));
                }
            }
            // Nothing usable was parsed, so callers get the same null as for a blank string.
            if (pageNumberList.Count == 0)
                return null;


            var pageRangeItems = new List<PageRangeItem>();

            // Walk the ranges sorted by first page and merge overlapping or consecutive ones into
            // runs: {3-6,8,10} becomes 3-6, 8-8, 10-10.
            int start = -1;
            int end = -1;
            foreach (var item in pageNumberList.OrderBy(r => r.FromPage))
            {
                if (start == -1)
                {
                    start = item.FromPage;
                    end = item.ToPage;
                }
                else if (item.FromPage <= (long)end + 1)
                {
                    if (item.ToPage > end)
                        end = item.ToPage;
                }
                else
                {
                    pageRangeItems.Add(new PageRangeItem(start, end));
                    start = item.FromPage;
                    end = item.ToPage;
                }
            }
            // The last open run is never closed inside the loop; pageNumberList is non-empty here,
            // so start is set.
            pageRangeItems.Add(new PageRangeItem(start, end));
            return pageRangeItems;
        }

        /// <summary>
        /// Validates the page range.
        /// </summary>
        /// <param name="pageRange">The page range.</param>
        /// <param name="pageCount">The page count.</param>
        /// <param name="validationResult">The validation result.</param>
        /// <returns>Returns true if the page range is valid, false for otherwise.</returns>
        public static bool ValidatePageRange(string pageRange, int pageCount,
            out PageRangeValidationResult validationResult)
        {
            // An empty range is valid and means all pages.
            if (string.IsNullOrWhiteSpace(pageRange))
            {
                validationResult = PageRangeValidationResult.None;
                return true;
            }
            // The regex accepts only digits, dashes, commas and whitespace in "n" or "n-m" items,
            // so "1,,3" and "a-b" fail here even though ParseContinuousRanges would tolerate them.
            if (!PageRangeRegex.IsMatch(pageRange.Trim()))
            {
                validationResult = PageRangeValidationResult.Invalid;
                return false;
            }
            // The regex passes "0" or "5-2", but parsing drops those items; if nothing remains,
            // the range is Invalid.
            var items = ParseContinuousRanges(pageRange);
            if (items == null)
            {
                validationResult = PageRangeValidationResult.Invalid;
                return false;
            }
            // Runs are merged, so checking the first and last page of each run covers every page.
            if (!items.All(r => r.FromPage >= 1 && r.ToPage <= pageCount))
            {
                validationResult = PageRangeValidationResult.OutOfRange;
                return false;
            }
            validationResult = PageRangeValidationResult.None;
            return true;
        }
        #endregion

        /// <summary>
        /// The page range item.
        /// </summary>
        public class PageRangeItem
        {
            /// <summary>
            /// Gets the from page.
            /// </summary>
            public int FromPage { get; }

            /// <summary>
            /// Gets the to page.
            /// </summary>
            public int ToPage { get; }

            /// <summary>
            /// Initializes a new instance of the <see cref="PageRangeParser.PageRangeItem" /> class.
            /// </summary>
            /// <param name="fromPage">From page.</param>
            /// <param name="toPage">To page.</param>
            public PageRangeItem(int fromPage, int toPage)
            {
                this.FromPage = fromPage;
                this.ToPage = toPage;
            }
        }

        /// <summary>
        /// The page range validation result.
        /// </summary>
        public enum PageRangeValidationResult
        {
            /// <summary>
            /// None.
            /// </summary>
            None,
            /// <summary>
            /// Incorrect page range.
            /// </summary>
            Invalid,
            /// <summary>
            /// Page index exceed range.
            /// </summary>
            OutOfRange
        }
    }
}
