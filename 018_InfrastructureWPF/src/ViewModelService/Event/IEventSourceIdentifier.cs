/*
 * Gives an event source a read-only identifier string and a name.
 */
namespace Infrastructure.WPF.ViewModelService.Event
{
    public interface IEventSourceIdentifier
    {
        string Identifier { get; }

        string Name { get; }
    }
}
