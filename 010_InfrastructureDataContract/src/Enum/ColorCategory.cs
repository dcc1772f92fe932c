using Infrastructure.DataContract.Resources.Enum;
#pragma warning disable CS8981

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// List Status Group 5
    /// </summary>
    public enum ColorCategory
    {
        /// <summary>
        /// Empty value in grid
        /// </summary>
        None = 0,

        /// <summary>
        /// The codes 1 to 9 are explicit and 0 is the empty value in a grid, so a new category
        /// takes 10 or higher.
        /// </summary>
        ColorCategory1 = 1,

        ColorCategory2 = 2,

        ColorCategory3 = 3,

        ColorCategory4 = 4,

        ColorCategory5 = 5,

        ColorCategory6 = 6,

        ColorCategory7 = 7,

        ColorCategory8 = 8,

        ColorCategory9 = 9
    }
}
