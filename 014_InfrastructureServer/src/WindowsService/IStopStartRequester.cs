/*
 * Exposes start and stop request events that use the parameterless StateRequest delegate.
 */
namespace Infrastructure.Server.WindowsService
{
    public interface IStopStartRequester
    {
        event StateRequest StartRequest;
        event StateRequest StopRequest;
    }

    public delegate void StateRequest();
}
