using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// The disposition of the cells.
    /// </summary>
    [EnumResource(typeof(Resources.Enum.CompliancePackCellsDispositionType))]
    public enum CompliancePackCellsDispositionType
    {
        /// <summary>
        /// Display current and next cells in the standard way.
        /// </summary>
        Regular = 0,

        /// <summary>
        /// Condense the current and next cells.
        /// </summary>
        Condensed = 1,

        /// <summary>
        /// Display all cells in the regular (non-condensed) mode.
        /// </summary>
        RegularAllTime = 2,

        NormalOrder = 3,

        /// <summary>
        /// The columns are the hours of administration of the active calendar definition.
        /// </summary>
        OnlyHourOfAdministration = 4,
        /// <summary>
        /// Only the filled cells are printed.
        /// </summary>
        Filled = 5,
        /// <summary>
        /// Only the filled cells are printed, in the A-Z 15-cell layout.
        /// </summary>
        FilledAZ15 = 6,
        Undefined = 7,
        Spanned = 8,
        SaddleStitching = 9,
        /// <summary>
        /// Preparation sheet layouts: Rx numbers down the side, or across the top as numbers or as text.
        /// </summary>
        RxVerticalNumberReadable = 10,
        RxHorizontalNumberReadable = 11,
        RxHorizontalString = 12,

        /// <summary>
        /// The cells are printed from the start imprint.
        /// </summary>
        StartImprint = 13,

        /// <summary>
        /// The cells are laid out vertically (a printing template that leaves it empty).
        /// </summary>
        Vertical = 14
    }
}
