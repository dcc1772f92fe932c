/*
 * Read-only setting of the application: Off, or which read-only mode applies.
 */
namespace Infrastructure.Common.Enums
{
    public enum ApplicationReadOnlyMode
    {
        Off,
        ApplicationIntentReadOnly,
        ReadOnlyServer,
    }
}
