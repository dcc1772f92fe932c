/*
 * Posts messages to a Slack incoming webhook as a form-encoded "payload=" body that holds JSON.
 * Overloads read the URL, username and channel from app settings, and can prefix a local
 * timestamp. Send failures are written to the console instead of being thrown.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using Infrastructure.Common.Interfaces;

namespace Infrastructure.Common
{
    public class SlackUtility : ISlackUtility
    {
        /// <summary>
        /// Used whenever the given webhook URL is null, empty or whitespace.
        /// </summary>
        private const string DefaultGarsarixWebHookUrl = "https://hooks.slack.com/services/YOUR_WORKSPACE_ID/YOUR_CHANNEL_ID/YOUR_WEBHOOK_TOKEN";

        /// <summary>
        /// Username and channel are added only when not blank. The message text is inserted into
        /// the JSON as is.
        /// </summary>
        public void SendMessage(string webHookUrl, string username, string channel, string message)
        {
            var payload = new StringBuilder();
            payload.AppendLine("payload={");
            payload.AppendLine("\t\"icon_emoji\": \":pager:\",");
            if (!string.IsNullOrWhiteSpace(username))
            {
                payload.AppendLine(string.Format("\t\"username\": \"{0}\",", username));
            }
            if (!string.IsNullOrWhiteSpace(channel))
            {
                payload.AppendLine(string.Format("\t\"channel\": \"{0}\",", channel));
            }
            payload.AppendLine(string.Format("\t\"text\": \"{0}\",", message));
            payload.Append("}");

            SendRequest(string.IsNullOrWhiteSpace(webHookUrl) ? DefaultGarsarixWebHookUrl : webHookUrl, payload.ToString());
        }

        public void SendMessage(string message)
        {
            // Missing settings become empty strings, so the default URL is used and no username or
            // channel is sent.
            SendMessage(ConfigurationManager.AppSettings["SlackWebhookUrl"] ?? string.Empty,
                ConfigurationManager.AppSettings["SlackWebhookUsername"] ?? string.Empty,
                ConfigurationManager.AppSettings["SlackWebhookChannel"] ?? string.Empty,
                message);
        }

        public void SendMessageWithTimestamp(string message)
        {
            // Uses local time in "yyyy-MM-dd HH:mm:ss" format ahead of the message.
            SendMessage($"{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")} - {message}");
        }

        /// <summary>
        /// ContentLength must be set before GetRequestStream is called. The body is sent as UTF-8
        /// bytes.
        /// </summary>
        public void SendRequest(string webHookUrl, string message)
        {
            try
            {
                WebRequest wr = WebRequest.Create(webHookUrl);
                wr.Method = "POST";
                var body = Encoding.UTF8.GetBytes(message);
                wr.ContentType = "application/x-www-form-urlencoded";
                wr.ContentLength = body.Length;
                var stream = wr.GetRequestStream();
                stream.Write(body, 0, body.Length);
                stream.Close();

                // GetResponse completes the request; the response is disposed without being read.
                using (var response = wr.GetResponse())
                {
                }
            }
            catch (System.Exception ex)
            {
                // Will cause process to halt if we don't catch this, for example if slack is down
                Console.WriteLine(ex);
            }
        }
    }
}
