/*
 * Contract telling whether any modal is still open after the given one closes.
 */
namespace Infrastructure.Common.Interfaces
{
    public interface IModalOverlay
    {
        bool StillModalExistsAfterClose(object modalToClose);
    }
}
