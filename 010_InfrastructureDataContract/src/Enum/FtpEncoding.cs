/*
 * Text encodings for FTP: None at 0, then UTF8, ISO88591 and Ansi at 1 to 3.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(global::Infrastructure.DataContract.Resources.Enum.FtpEncoding))]
    public enum FtpEncoding
    {
        None = 0,
        UTF8 = 1,
        ISO88591 = 2,
        Ansi = 3
    }
}
