using System;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Threading;
using Infrastructure.Common.Enums;
using Infrastructure.Common.Resources;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.Common;

/// <summary>
///     Utility class
/// </summary>
public static class Utility
{
    /// <summary>
    ///     Gets the application data folder of the current user.
    /// </summary>
    /// <returns>The application data folder path.</returns>
    public static string GetUserAppDataPath()
    {
        return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
    }

    /// <summary>
    ///     The message type of an error code
    /// </summary>
    /// <param name="code">The error code.</param>
    /// <returns>The message type of the error.</returns>
    public static MessageType GetErrorType(eErrorCodes code)
    {
        MessageType messageType;
        switch (code)
        {
            case eErrorCodes.NoResult:
            case eErrorCodes.NotArchived:
            case eErrorCodes.NotFound:
            case eErrorCodes.BirthRegNew:
            case eErrorCodes.BirthRegAlreadyCorrected:
            case eErrorCodes.BirthRegNotFinalized:
            case eErrorCodes.BirthRegCorrectionExist:
            case eErrorCodes.BirthRegCancelationExist:
            case eErrorCodes.BirthRegCorrectionNotExist:
            case eErrorCodes.BirthRegCorrectionWaiting:
            case eErrorCodes.BirthRegCorrectionReceived:
            case eErrorCodes.BirthRegCancelationWaiting:
            case eErrorCodes.BirthRegCancelationReceived:
            case eErrorCodes.BirthRegistrationIdNotassigned:
            case eErrorCodes.BirthRegReportTypeIncomplete:
            case eErrorCodes.BirthRegByIdDifferentBirthType:
            case eErrorCodes.BirthRegTransitionalNumberNotAssotiated:
            case eErrorCodes.BirthRegTransitionalNumberNotAvailable:
                messageType = MessageType.Warning;
                break;
            case eErrorCodes.BirthRegAlreadyExists:
                messageType = MessageType.Success;
                break;
            case eErrorCodes.BirthRegNotValidated:
            case eErrorCodes.BirthRegCorrectionRefused:
                messageType = MessageType.Information;
                break;
            case eErrorCodes.BirthRegCorrectionActionOnCorrectionFileMissing:
                messageType = MessageType.Information;
                break;
            default:
                messageType = MessageType.Alert;
                break;
        }

        return messageType;
    }

    public static eErrorCodes GetMessageStatusCode(string codeString)
    {
        eErrorCodes code;
        // A null, empty or unmatched code maps to Unknown. Parsing ignores case, and numeric
        // strings also parse.
        if (string.IsNullOrEmpty(codeString) || !Enum.TryParse(codeString, true, out code))
        {
            code = eErrorCodes.Unknown;
        }

        return code;
    }

    /// <summary>
    ///     Gets the error string with the current culture.
    /// </summary>
    /// <param name="code">The code.</param>
    /// <returns></returns>
    public static string GetErrorString(eErrorCodes code)
    {
        return GetErrorString(code, System.Threading.Thread.CurrentThread.CurrentUICulture);
    }
    
    /// <summary>
    ///     Gets the error string with all languages in a dictionary.
    /// </summary>
    /// <param name="resourceKey">The resource key.</param>
    /// <returns></returns>
    public static StringDataContract GetErrorAllLanguagesString(string resourceKey)
    {
        var resourceManager = new ResourceManager(typeof(Global).FullName, typeof(Global).Assembly);
        return new StringDataContract(resourceManager, resourceKey);
    }

    /// <summary>
    ///     Gets the error string with all languages in a dictionary.
    /// </summary>
    /// <param name="code">The code.</param>
    /// <returns></returns>
    public static StringDataContract GetErrorAllLanguagesString(eErrorCodes code)
    {
        var resourceManager = new ResourceManager(typeof(Global).FullName, typeof(Global).Assembly);
        return new StringDataContract(resourceManager, Enum.GetName(typeof(eErrorCodes), code));
    }

    /// <summary>
    ///     Gets the error string.
    /// </summary>
    /// <param name="code">The code.</param>
    /// <param name="culture">The culture.</param>
    /// <returns></returns>
    public static string GetErrorString(eErrorCodes code, CultureInfo culture)
    {
        var resourceManager = new ResourceManager(typeof(Global).FullName, typeof(Global).Assembly);

        string result;
        // The resource key is the enum member name, so renaming a member breaks its message
        // lookup. A missing key returns null.
        result = resourceManager.GetString(Enum.GetName(typeof(eErrorCodes), code), culture);
        return result;
    }

    /// <summary>
    ///     Gets the Service Fault for the provided exception.
    /// </summary>
    /// <param name="exception">The exception.</param>
    /// <returns>The FaultException</returns>
    public static FaultException GetServiceFault(System.Exception exception)
    {
        // Only the exception itself and its immediate inner exception are checked; anything deeper
        // is not found and the result is null.
        var fault = exception as FaultException ?? exception.InnerException as FaultException;
        return fault;
    }

    /// <summary>
    ///     Gets the exception details.
    /// </summary>
    /// <param name="exception">The exception.</param>
    /// <returns>The Exception Detail</returns>
    public static ExceptionDetail GetExceptionDetail(System.Exception exception)
    {
        // Checks the exception first and then one inner level, and returns null when neither holds
        // an ExceptionDetail fault.
        if (exception is FaultException<ExceptionDetail> faultException)
        {
            return faultException.Detail;
        }

        if (exception.InnerException is FaultException<ExceptionDetail> innerException)
        {
            return innerException.Detail;
        }

        return null;
    }

    /// <summary>
    ///     Method made for providing a static way of retrieving the stream checksum for validating a stream.
    /// </summary>
    /// <param name="stream">The stream</param>
    /// <returns>The SHA256 checksum</returns>
    public static string GetChecksum(Stream stream)
    {
        if (stream == null)
        {
            return null;
        }

        var sha256Managed = new SHA256Managed();
        // Hashes from the start and rewinds afterwards so the caller can read the stream again.
        // This requires a seekable stream.
        stream.Seek(0, SeekOrigin.Begin);
        // The result is uppercase hex pairs separated by dashes, for example "AB-01-...", 95
        // characters long for SHA-256.
        var hashedData = BitConverter.ToString(sha256Managed.ComputeHash(stream));
        stream.Seek(0, SeekOrigin.Begin);
        return hashedData;
    }
}
