using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;

namespace Infrastructure.Common.Diagnostic
{
    /// <summary>
    /// The processor time of each CPU, in percent, from the machine's performance counters.
    /// </summary>
    public class PerformanceUtility : IPerformanceUtility
    {
        private readonly PerformanceCounter[] _counters;

        public PerformanceUtility()
        {
            _counters = Enumerable.Range(0, Environment.ProcessorCount)
                .Select(cpu => new PerformanceCounter("Processor", "% Processor Time", cpu.ToString(CultureInfo.InvariantCulture)))
                .ToArray();
        }

        /// <summary>
        /// One value per CPU, measured since the previous call (the first call gives 0).
        /// </summary>
        public int[] GetCpuUsage()
        {
            return _counters.Select(counter => (int)counter.NextValue()).ToArray();
        }
    }
}
