/*
 * Contract for posting Slack messages, either to a given webhook, username and channel, or with
 * only the message text.
 */
namespace Infrastructure.Common.Interfaces
{
    public interface ISlackUtility
    {
         void SendMessage(string webHookUrl, string username, string channel, string message);
         void SendMessage(string message);
         void SendMessageWithTimestamp(string message);
         void SendRequest(string webHookUrl, string message);
    }
}
