/*
 * Contract that returns CPU usage figures as an integer array.
 */
namespace Infrastructure.Common.Diagnostic
{
    public interface IPerformanceUtility
    {
        int[] GetCpuUsage();
    }
}
