using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.CDM.Enum
{
    /// <summary>
    /// Represents the file type
    /// </summary>
    [EnumResource(typeof(DeviceFileTypeRes))]
    public enum DeviceFileType
    {
        /// <summary>
        /// Standard requeteion file type
        /// </summary>
        Standard,

        /// <summary>
        /// Legacy requeteion file type
        /// </summary>
        Legacy,
    }
}
