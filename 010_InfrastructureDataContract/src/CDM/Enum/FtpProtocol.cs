using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.CDM.Enum
{
    /// <summary>
    /// Type of FTP protocol
    /// </summary>
    [EnumResource(typeof(FtpProtocolRes))]
    public enum FtpProtocol
    {
        /// <summary>
        /// Old Ftp protocol
        /// </summary>
        FTP,
        /// <summary>
        /// Newer version supporting SSL\TLS encryption, rather than SSH
        /// </summary>
        FTPS,
        /// <summary>
        /// encrypts an entire session, including data transfer, using SSH.
        /// </summary>
        SFTP
    }
}
