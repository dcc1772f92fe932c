/*
 * A plain carrier for one text message, kept in a public field.
 */
namespace Infrastructure.Common.Log
{
    public class SignalRLog
    {
        public string Message;
    }
}
