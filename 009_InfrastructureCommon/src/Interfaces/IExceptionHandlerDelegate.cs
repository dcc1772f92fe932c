/*
 * Delegate and contract for passing exceptions to subscribers of an ExceptionHandler event, with
 * ExceptionEventHandlerArgs.
 */
namespace Infrastructure.Common.Interfaces
{
    public delegate void ExceptionEventHandler(object sender, ExceptionEventHandlerArgs e);

    public interface IExceptionHandlerDelegate
    {
        event ExceptionEventHandler ExceptionHandler;
    }
}
