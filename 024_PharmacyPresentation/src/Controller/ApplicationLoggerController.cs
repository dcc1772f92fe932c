using System;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;

namespace Pharmacy.Presentation.Controller
{
  /// <summary>
  /// Forwards errors and traces to the application logger, resolving the logger through the factory
  /// on every call.
  /// </summary>
  public class ApplicationLoggerController : IApplicationLoggerController
  {
    #region attributes
    protected readonly Func<IApplicationLogger> ApplicationLogger;
    #endregion

    #region constructor
    public ApplicationLoggerController(Func<IApplicationLogger> applicationLogger)
    {
      ApplicationLogger = applicationLogger;
    }
    #endregion

    #region methods
    /// <summary>
    /// Send back to the main controller the request to log a error
    /// </summary>
    public void LogError(Exception exception, ErrorCode errorCode, IUserContext userContext)
    {
      // The logger is resolved at call time, so logging works even if it is registered after this
      // controller is built.
      ApplicationLogger.Invoke().LogError(exception, errorCode, userContext);
    }

    /// <summary>
    /// Send back to the main controller the request to log a trace
    /// </summary>
    public void LogTrace(string message, ErrorCode errorCode, IUserContext userContext)
    {
      ApplicationLogger.Invoke().LogTrace(message, errorCode, userContext);
    }
    #endregion
  }
}
