using Microsoft.AspNet.SignalR;

namespace Infrastructure.Server.SignalR
{
    /// <summary>
    /// Sends a notification to the clients that subscribed to its channel on a hub.
    /// </summary>
    public static class SignalrHelper
    {
        /// <summary>
        /// The name of the client method that receives a channel and its JSON data.
        /// </summary>
        public const string ClientMethodName = "RequestMessage";

        public static void PublishSignalR(string channel, string jsonData, string hubName)
        {
            var hubContext = GlobalHost.ConnectionManager.GetHubContext(hubName);
            IClientProxy group = hubContext.Clients.Group(channel);
            group.Invoke(ClientMethodName, channel, jsonData);
        }
    }
}
