using Infrastructure.DataContract.Attributes;
using QuickDateFilterRes = Infrastructure.DataContract.Resources.Enum.QuickDateFilter;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Predefined shortcuts for date filters response time that can be selected in the UI
    /// </summary>
    [EnumResource(typeof(QuickDateFilterRes))]
    public enum QuickDateFilter
    {
        /// <summary>
        /// No filter, all is included
        /// </summary>
        All = 0,
        /// <summary>
        /// Selecting a date range that goes from a week ago from current time until current time
        /// </summary>
        LastWeek = 1,
        /// <summary>
        /// Selecting a date range that goes from two week ago from current time until current time
        /// </summary>
        Last2Weeks = 2,
        /// <summary>
        /// Selecting a date range that goes from a month ago from current time until current time
        /// </summary>
        LastMonth = 3,
        /// <summary>
        /// Selecting a date range that goes from three months ago from current time until current time
        /// </summary>
        Last3Months = 4,
        /// <summary>
        /// Selecting a date range that goes from six months ago from current time until current time
        /// </summary>
        Last6Months = 5,
        /// <summary>
        /// Selecting a date range that goes from a year ago from current time until current time
        /// </summary>
        LastYear = 6,
        /// <summary>
        /// Customized shortcut (in order to allow the user to open a calendar and select a date)
        /// </summary>
        Customized = 7,
        /// <summary>
        /// Default shortcut
        /// </summary>
        Default = 8,
        Current = 9,
        SinceLastVisit = 10,
        NoFilter = 11
    }
}
