/*
 * Contract for a component with Start and Stop operations.
 */
namespace Infrastructure.Common.Interfaces
{
    public interface IStartStop
    {
        void Start();
        void Stop();
    }
}
