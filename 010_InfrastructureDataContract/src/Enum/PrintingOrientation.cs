using Infrastructure.DataContract.Attributes;
using PrintingOrientationRes = Infrastructure.DataContract.Resources.Enum.PrintingOrientation;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Determines the orientation of report printing.
    /// </summary>
    [EnumResource(typeof(PrintingOrientationRes))]
    public enum PrintingOrientation : int
    {
        /// <summary>
        /// Portrait orientation
        /// </summary>
        Portrait = 1,
        /// <summary>
        /// Landscape orientation
        /// </summary>
        Landscape = 2
    }
}
