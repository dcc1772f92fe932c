/*
 * Lists composite search filter operators, each with a lowercase Description token and resources
 * linked through EnumResource. Values fall in numeric blocks: 1 to 3 for boolean operators, 32 to
 * 35 for empty and null tests, 64 to 67 for string matching and 68 to 73 for comparisons.
 */
using Infrastructure.DataContract.Attributes;
using System.ComponentModel;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Composite search type
    /// </summary>
    [EnumResource(typeof(Resources.Enum.CompositeSearchType))]
    public enum CompositeSearchType : int
    {
        #region Boolean operator
        /// <summary>
        /// AND between filters
        /// </summary>
        [Description("and")]
        And = 1,
        /// <summary>
        /// OR between filters
        /// </summary>
        [Description("or")]
        Or = 2,
        /// <summary>
        /// Negates the filter
        /// </summary>
        [Description("not")]
        Not = 3,
        #endregion



        #region String filter types
        /// <summary>
        /// Empty-string tests and null tests are separate values, so each condition needs its own
        /// operator.
        /// </summary>
        [Description("isemptystring")]
        IsEmpty = 32,
        [Description("isnotemptystring")]
        IsNotEmpty = 33,
        [Description("isnull")]
        IsNull = 34,
        [Description("isnotnull")]
        IsNotNull = 35,

        [Description("containsstring")]
        Contains = 64,
        [Description("doesnotcontainstring")]
        DoesNotContain = 65,
        [Description("startswithstring")]
        StartsWith = 66,
        [Description("endswithstring")]
        EndsWith = 67,
        #endregion

        #region Integer
        /// <summary>
        /// Comparison values continue straight after EndsWith at 68 instead of starting a new
        /// block, so the string group has no free value to grow into.
        /// </summary>
        [Description("eq")]
        Equal = 68,
        [Description("neq")]
        NotEqual = 69,
        [Description("gt")]
        GreaterThan = 70,
        [Description("gte")]
        GreaterThanOrEqual = 71,
        [Description("lt")]
        LessThan = 72,
        [Description("lte")]
        LessThanOrEqual = 73
        #endregion
    }
}
