using Infrastructure.DataContract.Attributes;
using QuickSelectionBasicRes = Infrastructure.DataContract.Resources.Enum.QuickSelectionBasic;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Predefined shortcuts for Select/Unselect All used in lists
    /// </summary>
    [EnumResource(typeof(QuickSelectionBasicRes))]
    public enum QuickSelectionBasic
    {
        /// <summary>
        /// Default action when clicking outside of the result list (in the blank space) (no unselection)
        /// </summary>
        Default = 0,
        /// <summary>
        /// Select all rows
        /// </summary>
        SelectAll = 1,
        /// <summary>
        /// Unselect all rows
        /// </summary>
        UnselectAll = 2,
    }
}
