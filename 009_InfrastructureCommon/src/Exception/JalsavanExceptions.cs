using Infrastructure.DataContract.Enum;

namespace Infrastructure.Common.Exception
{
    /// <summary>
    /// A failure of the program's own code (storage, files).
    /// </summary>
    public class CommonJalsavanException : System.Exception
    {
        public CommonJalsavanException(string message) : base(message)
        {
        }

        public CommonJalsavanException(string message, System.Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// A service endpoint that cannot be reached or is not configured.
    /// </summary>
    public class CommunicationJalsavanException : System.Exception
    {
        public CommunicationJalsavanException(string message) : base(message)
        {
        }

        public CommunicationJalsavanException(string message, System.Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// A device (scanner, fax, dispenser) or its folder that cannot be used.
    /// </summary>
    public class DeviceJalsavanException : System.Exception
    {
        public DeviceJalsavanException(string message) : base(message)
        {
        }

        public DeviceJalsavanException(string message, System.Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// A missing or wrong setting, with its error number.
    /// </summary>
    public class ConfigurationJalsavanException : System.Exception
    {
        public ConfigurationJalsavanException(int errorNumber, string message) : base(message)
        {
            ErrorNumber = errorNumber;
        }

        public int ErrorNumber { get; private set; }
    }

    /// <summary>
    /// An error raised by a user interface event, with the stack where the event was handled.
    /// </summary>
    public class EventJalsavanException : System.Exception
    {
        private readonly string _eventStackTrace;

        public EventJalsavanException(string message, System.Exception innerException, string eventStackTrace) : base(message, innerException)
        {
            _eventStackTrace = eventStackTrace;
        }

        public override string StackTrace
        {
            get { return string.IsNullOrEmpty(_eventStackTrace) ? base.StackTrace : _eventStackTrace; }
        }
    }

    /// <summary>
    /// Entity Framework found an entity tracked twice (a merge option problem).
    /// </summary>
    public class EntityFrameworkMergeOptionJalsavanException : System.Exception
    {
        public EntityFrameworkMergeOptionJalsavanException(string message, System.Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// A pricing calculation that failed.
    /// </summary>
    public class PricingJalsavanException : System.Exception
    {
        public PricingJalsavanException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// A failure of the messaging service, with the remote exception's message and stack and the kind of failure.
    /// </summary>
    public class MessagingJalsavanException : System.Exception
    {
        public MessagingJalsavanException(string message, MessagingJalsavanExceptionErrorType type) : base(message)
        {
            Type = type;
        }

        public MessagingJalsavanException(string message, System.Exception innerException, MessagingJalsavanExceptionErrorType type)
            : base(message, innerException)
        {
            Type = type;
            if (innerException != null)
            {
                ExceptionMessage = innerException.Message;
                ExceptionStackStrace = innerException.StackTrace;
            }
        }

        public MessagingJalsavanException(string message, string exceptionMessage, string exceptionStackStrace, MessagingJalsavanExceptionErrorType type)
            : base(message)
        {
            ExceptionMessage = exceptionMessage;
            ExceptionStackStrace = exceptionStackStrace;
            Type = type;
        }

        public string ExceptionMessage { get; private set; }

        public string ExceptionStackStrace { get; private set; }

        public MessagingJalsavanExceptionErrorType Type { get; private set; }
    }

    /// <summary>
    /// An error returned by the TorsaTro claim service, with its module, codes and kind.
    /// </summary>
    public class TorsaTroJalsavanException : System.Exception
    {
        public TorsaTroJalsavanException(string message, TorsaTroModule module, int errorCode, System.Exception innerException,
            string internalDescription, TorsaTroExceptionType type, int internalErrorCode, object data)
            : base(message, innerException)
        {
            Module = module;
            ErrorCode = errorCode;
            InternalDescription = internalDescription;
            Type = type;
            InternalErrorCode = internalErrorCode;
            ErrorData = data;
        }

        public TorsaTroModule Module { get; private set; }

        public int ErrorCode { get; private set; }

        public string InternalDescription { get; private set; }

        public TorsaTroExceptionType Type { get; private set; }

        public int InternalErrorCode { get; private set; }

        /// <summary>
        /// What the service sent with the error, if anything.
        /// </summary>
        public object ErrorData { get; private set; }
    }
}
