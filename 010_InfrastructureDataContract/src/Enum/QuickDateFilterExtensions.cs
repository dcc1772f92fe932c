/*
 * Numbers the eight quick date filters 1 to 8, from Default to Customized, in a shared dictionary.
 * Indexing it with a filter that is missing throws KeyNotFoundException.
 */
using System.Collections.Generic;

namespace Infrastructure.DataContract.Enum
{
    public static class QuickDateFilterExtensions
    {
        public static Dictionary<QuickDateFilter, int> QuickDateFilterForAhfsClasses = new Dictionary<QuickDateFilter, int> 
        {
            {QuickDateFilter.Default, 1},
            {QuickDateFilter.LastWeek, 2},
            {QuickDateFilter.Last2Weeks, 3},
            {QuickDateFilter.LastMonth, 4},
            {QuickDateFilter.Last3Months, 5},
            {QuickDateFilter.Last6Months, 6},
            {QuickDateFilter.LastYear, 7},
            {QuickDateFilter.Customized, 8},
        };
    }
}
