/*
 * Names of hub methods; each member's ToString() gives the name passed to IHubProxy.Invoke.
 */
namespace Infrastructure.SignalRClient
{
    public enum SignalRCommands
    {
        Publish,
        Send,
        Subscribe,
        SubscribeMultiple,
        Unsubscribe,
        UnsubscribeMultiple,
        Ping,
        RequestProviderStatus,
        PublishProviderStatusChange
    }
}
