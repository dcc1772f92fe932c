namespace Infrastructure.Common.Exception
{
    /// <summary>
    /// A trace written through the error log: logged at debug level, without the stack of an error.
    /// </summary>
    public class TraceException : System.Exception
    {
        public TraceException(string message) : base(message)
        {
        }
    }
}
