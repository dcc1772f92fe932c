/*
 * Delivers generated dispenser file text to a remote FTP, FTPS or SFTP server, or writes it to a
 * local or network path. TransmitViaFtp is the entry point. It checks its inputs, validates the
 * host, user and port, and then hands the text to the SFTP or the FluentFTP upload method. Each
 * upload opens a new connection through a factory method that connects before returning, and it
 * disconnects when done, so no connection outlives a call. SaveFile writes text to a path instead,
 * with network credentials only when both are supplied. The type argument T is only read for its
 * name in error messages.
 */
using System;
using System.IO;
using System.Text;
using Infrastructure.Common.Helpers;
using FluentFTP;
using FluentFTP.Exceptions;
using Infrastructure.Server;
using Infrastructure.Server.Common;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Renci.SshNet;
using Pharmacy.DataContract.Dispenser;
using Pharmacy.DataContract.Enum;
using Infrastructure.DataContract.CDM.Enum;

namespace Pharmacy.Dispensing.Base
{
    public abstract class FileMessenger<T> where T : DispenserRequestDataContract
    {
        /// <summary>
        /// Milliseconds, so 60 seconds: used for every FluentFTP timeout and, through the TimeSpan
        /// milliseconds argument, for the SFTP operation timeout.
        /// </summary>
        private const int FtpClientTimeout = 60000;

        public void TransmitViaFtp(DispenserOutputFileParamDataContract dispenserOutputFileParam, string fileName, string fileData)
        {
            // A null parameter object or inactive transmission returns silently, before any
            // validation, so nothing is checked or thrown in that case.
            if (dispenserOutputFileParam == null || !dispenserOutputFileParam.IsFtpTransmissionActive)
                return;

            // Blank or whitespace-only data also returns before the encoding and configuration
            // checks, so a misconfigured server is not reported when there is nothing to send.
            if (string.IsNullOrWhiteSpace(fileData))
            {
                return;
            }

            // The encoding is checked first, so a missing encoding raises FtpException even when
            // host or user are missing too.
            if (dispenserOutputFileParam.Encoding == null)
                throw new FtpException("Ftp encoding is not set.");

            ValidateConfigurationForFTP(dispenserOutputFileParam);

            // Every protocol other than SFTP takes the FluentFTP path; FTPS is told apart later,
            // in CreateFtpClient.
            if (dispenserOutputFileParam.FtpProtocol == FtpProtocol.SFTP)
            {
                UploadFileBySftp(dispenserOutputFileParam, fileName, fileData, dispenserOutputFileParam.Encoding);
            }
            else // FTP and FTPS
            {
                UploadFileByFtp(dispenserOutputFileParam, fileName, fileData, dispenserOutputFileParam.Encoding);
            }
        }

        /// <summary>
        /// Text goes through a StreamWriter into a memory stream. The writer emits the encoding's
        /// preamble, if it has one, so these bytes can differ from those sent by the FTP path.
        /// </summary>
        private void UploadFileBySftp(DispenserOutputFileParamDataContract dispenserOutputFileParam, string fileName, string fileData, Encoding encoding)
        {
            byte[] bytes = encoding.GetBytes(fileData);

            using (var client = CreateSftpClient(dispenserOutputFileParam))
            {
                using (var ms = new MemoryStream())
                {
                    using (var writer = new StreamWriter(ms, encoding))
                    {
                        writer.Write(fileData);
                        writer.Flush();
                        // Rewinding is required: after the flush the position is at the end, and
                        // UploadFile would otherwise read zero bytes.
                        ms.Position = 0;
                        // The remote path is plain concatenation, so FtpFolder must already end
                        // with a separator, e.g. "out/" + "a.txt" gives "out/a.txt".
                        client.UploadFile(ms, dispenserOutputFileParam.FtpFolder + fileName);
                        writer.Close();
                    }
                    ms.Flush();
                    ms.Close();
                }

                client.Disconnect();
            }
        }

        /// <summary>
        /// Writes the encoded bytes through OpenAppend, so an existing remote file of the same name
        /// is appended to rather than replaced.
        /// </summary>
        private void UploadFileByFtp(DispenserOutputFileParamDataContract dispenserOutputFileParam, string fileName, string fileData, Encoding encoding)
        {
            byte[] bytes = encoding.GetBytes(fileData);

            using (FtpClient client = CreateFtpClient(dispenserOutputFileParam))
            {
                using (Stream writeStream = client.OpenAppend(dispenserOutputFileParam.FtpFolder + fileName, FtpDataType.ASCII, true))
                {
                    writeStream.Write(bytes, 0, bytes.Length);
                    writeStream.Flush();
                    writeStream.Close();
                }

              // The server's transfer reply is read only after the data stream is closed; a failed
              // reply throws only after the disconnect, naming the dispenser type.
              var reply = client.GetReply();

                client.Disconnect();

                if (!reply.Success)
                    throw new FtpException(string.Format("Operation failed, the {0} dispenser returned the following error for ftp transfert: {1}", typeof(T).Name, reply.ErrorMessage));
            }
        }

        /// <summary>
        /// A blank port falls back to 21. int.Parse cannot meet a non-numeric port here, because
        /// ValidateConfigurationForFTP has already rejected one. Uses passive mode and ASCII
        /// transfers in both directions.
        /// </summary>
        private FtpClient CreateFtpClient(DispenserOutputFileParamDataContract dispenserOutputFileParam)
        {
            // A null, empty or whitespace port means port 21.
            var port = string.IsNullOrWhiteSpace(dispenserOutputFileParam.FtpPort) ? 21 : int.Parse(dispenserOutputFileParam.FtpPort);
            var ftpClient = new FtpClient
            {
                Host = dispenserOutputFileParam.FtpHost,
                Port = port
            };
            ftpClient.Credentials.UserName = dispenserOutputFileParam.FtpUser;
            ftpClient.Credentials.Password = dispenserOutputFileParam.FtpPassword;

            ftpClient.Config.DataConnectionType = FtpDataConnectionType.PASV;
            ftpClient.Config.UploadDataType = FtpDataType.ASCII;
            ftpClient.Config.DownloadDataType = FtpDataType.ASCII;
            ftpClient.Config.ConnectTimeout = FtpClientTimeout;
            ftpClient.Config.DataConnectionConnectTimeout = FtpClientTimeout;
            ftpClient.Config.DataConnectionReadTimeout = FtpClientTimeout;
            ftpClient.Config.ReadTimeout = FtpClientTimeout;

            // See https://github.com/robinrodricks/FluentFTP/wiki/Protocols
            if (dispenserOutputFileParam.FtpProtocol == FtpProtocol.FTPS)
            {
                // None lets the operating system choose the TLS version; explicit mode upgrades
                // the plain connection to TLS.
                ftpClient.Config.SslProtocols = System.Security.Authentication.SslProtocols.None;
                ftpClient.Config.EncryptionMode = FtpEncryptionMode.Explicit;
                // A server certificate is accepted only when it has no policy errors at all.
                ftpClient.ValidateCertificate += (_, e) =>
                {
                    e.Accept = e.PolicyErrors == System.Net.Security.SslPolicyErrors.None;
                };
            }

            ftpClient.Connect();
            return ftpClient;
        }

        /// <summary>
        /// new TimeSpan(0,0,0,0,60000) normalizes to one minute.
        /// </summary>
        private SftpClient CreateSftpClient(DispenserOutputFileParamDataContract dispenserOutputFileParam)
        {
            // As with FTP, a missing or blank port falls back to the default port, here 22.
            var port = string.IsNullOrWhiteSpace(dispenserOutputFileParam.FtpPort) ? 22 : int.Parse(dispenserOutputFileParam.FtpPort);
            var sshClient = new SftpClient(dispenserOutputFileParam.FtpHost, port, dispenserOutputFileParam.FtpUser, dispenserOutputFileParam.FtpPassword)
            {
                OperationTimeout = new TimeSpan(0, 0, 0, 0, FtpClientTimeout)
            };
            sshClient.Connect();

            return sshClient;
        }

        /// <summary>
        /// Gathers every problem before throwing one fault, so a missing host and a missing user
        /// are reported together. A blank port is valid (the default applies), "2121" passes and
        /// "abc" fails. The password is not checked.
        /// </summary>
        private void ValidateConfigurationForFTP(DispenserOutputFileParamDataContract dispenserOutputFileParam)
        {
            var results = new ValidationResults();
            if (string.IsNullOrWhiteSpace(dispenserOutputFileParam.FtpHost))
                results.AddResult(new ValidationResult(string.Format("The configuration parameter '{0}' is missing for {1} device.", "Host", typeof(T).Name), null, null, null, null));
            if (string.IsNullOrWhiteSpace(dispenserOutputFileParam.FtpUser))
                results.AddResult(new ValidationResult(string.Format("The configuration parameter '{0}' is missing for {1} device.", "User", typeof(T).Name), null, null, null, null));

            var port = 0;
            if (!string.IsNullOrWhiteSpace(dispenserOutputFileParam.FtpPort) && !int.TryParse(dispenserOutputFileParam.FtpPort, out port))
                results.AddResult(new ValidationResult(string.Format("The configuration parameter '{0}' is invalid for {1} device.", "Port", typeof(T).Name), null, null, null, null));

            if (results.Count > 0)
                throw FaultManager.GenerateFault(results);
        }


        protected void SaveFile(string filePath, string contents, string networkPathUser, string networkPathPassword)
        {
            // ISO-8859-1 despite the variable name; with the default fallback, characters outside
            // Latin-1 are written as '?'.
            var asciiEncoding = Encoding.GetEncoding("ISO-8859-1");
            if (AreCredentialsRequired(filePath, networkPathUser, networkPathPassword))
            {
                FileHelper.WriteAllTextWithCredentials(filePath, contents, asciiEncoding, networkPathUser, networkPathPassword);
            }
            else
            {
                File.WriteAllText(filePath, contents, asciiEncoding);
            }
        }

        /// <summary>
        /// All three must hold. A null or empty user or password sends the write through
        /// File.WriteAllText. Whitespace-only values count as supplied here, unlike the blank
        /// checks used for FTP.
        /// </summary>
        protected bool AreCredentialsRequired(string filePath, string networkPathUser, string networkPathPassword)
        {
            return !string.IsNullOrEmpty(networkPathUser) && !string.IsNullOrEmpty(networkPathPassword) && FileHelper.IsNetworkPath(filePath);
        }

        public void SetExceptionHandler(Action<Exception> exceptionHandler)
        {}  
    }
}
