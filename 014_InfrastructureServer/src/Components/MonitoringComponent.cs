/*
 * Tracks the health of one named server component. At construction it builds a version string
 * once, from the executing assembly's product version plus its build configuration, and starts an
 * uptime stopwatch and an idle stopwatch. Each served request should call KeepAlive, which
 * increments the request count and resets the idle timer. GetInfo runs the database
 * synchronization check on a background task that it waits on for at most five seconds, then takes
 * a snapshot of every figure. GetExtendedInfo reports process metrics and is virtual, so
 * subclasses can replace it. A failed check is logged inside an exception that prefixes its stack
 * trace with the component name.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using Infrastructure.Cache.Redis;
using Infrastructure.Common;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Infrastructure.Server.Components.Interfaces;
using Infrastructure.Server.Repository.Interfaces;
using Monitoring.DataContract;
using Unity;
using Unity.Injection;
using Exception = System.Exception;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;

namespace Infrastructure.Server.Components
{
    public class MonitoringComponent : IMonitoringComponent
    {
        /// <summary>
        /// Protected so that subclasses can label the extended reports they build themselves.
        /// </summary>
        protected readonly string ComponentName;
        protected readonly string Host;

        private readonly string _version;
        /// <summary>
        /// Holds null until the first check finishes and false after a check that threw. It is
        /// written under _databaseVersionLock from the background task but read without that lock
        /// in GetInfo.
        /// </summary>
        private bool? _databaseSynchronized;
        private readonly Stopwatch _upTime;
        private readonly Stopwatch _lastRequest;
        private long _requestCount;
        private AssemblyConfigurationAttribute _confAtt;
        private readonly IVersionRepository _versionRespository;

        /// <summary>
        /// Holds a fixed identity: every GUID is empty, the province is Quebec, the culture is
        /// en-CA and the user name is "Monitoring". CompressedToken is never assigned, so it stays
        /// null.
        /// </summary>
        private class MonitoringUserContext : IUserContextBase
        {
            private string MonitoringUserName
            {
                get { return "Monitoring"; }
            }

            public MonitoringUserContext()
            {
                EstablishmentUniqueId = Guid.Empty;
                WorkstationUid = Guid.Empty;
                UserUid = Guid.Empty;
                HealthProfessionalUid = Guid.Empty;
                ResponsiblePharmacist = Guid.Empty;
                ResponsibleUserUniqueId = Guid.Empty;
                ResponsibleUserFullName = String.Empty;
                Province = EnumCanadaProvince.Quebec;
                TenantUniqueId = Guid.Empty;
                TenantId = 0;
                TenantName = String.Empty;
                UserName = MonitoringUserName;
                LastName = String.Empty;
                FirstName = String.Empty;
                FullName = String.Empty;
                Culture = CultureInfo.GetCultureInfo("en-CA");
                CertificateSerialNumber = String.Empty;
            }

            public Guid EstablishmentUniqueId { get; set; }

            public Guid WorkstationUid { get; set; }

            public Guid UserUid { get; private set; }

            public Guid HealthProfessionalUid { get; private set; }

            public Guid ResponsiblePharmacist { get; set; }

            public Guid ResponsibleUserUniqueId { get; set; }

            public string ResponsibleUserFullName { get; set; }

            public EnumCanadaProvince Province { get; set; }

            public Guid TenantUniqueId { get; set; }

            public Int16 TenantId { get; private set; }

            public string TenantName { get; private set; }

            public string UserName { get; private set; }

            public string LastName { get; private set; }

            public string FirstName { get; private set; }

            public string FullName { get; private set; }

            public CultureInfo Culture { get; set; }

            public string CertificateSerialNumber { get; set; }

            public string CompressedToken { get; private set; }

        }

        private static readonly MonitoringUserContext UserContext = new MonitoringUserContext();

        /// <summary>
        /// Keeps only the message and stack trace of the wrapped exception, not the exception
        /// itself. The StackTrace override adds a "From component :" line before the original
        /// trace.
        /// </summary>
        class MonitoringException : Exception
        {
            private readonly string _componentName;
            private readonly string _stackTrace;

            public MonitoringException(string componentName, Exception exception)
                : base(exception.Message)
            {
                _componentName = componentName;
                _stackTrace = exception.StackTrace;
            }

            public override string StackTrace
            {
                get
                {
                    return "From component :" + _componentName + Environment.NewLine + _stackTrace;
                }
            }
        }

        /// <summary>
        /// Marks this as the constructor Unity uses when it builds the component.
        /// </summary>
        [InjectionConstructor]
        public MonitoringComponent(string componentName, IVersionRepository versionRepository)
        {
            ComponentName = componentName;
            _versionRespository = versionRepository;
            Host = Environment.MachineName;

            Attribute att = Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyConfigurationAttribute));
            _confAtt = att as AssemblyConfigurationAttribute;

            // GetExecutingAssembly is the assembly that contains this class, even for subclasses.
            // A product version of "1.2.3" with configuration "Release" yields "1.2.3-Release".
            _version = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion;

            if (_confAtt != null)
            {
                _version += "-" + _confAtt.Configuration;
            }
            _upTime = new Stopwatch();
            _lastRequest = new Stopwatch();
            _requestCount = 0;
            _databaseSynchronized = null;
            _upTime.Start();
            _lastRequest.Start();
        }

        private readonly object _databaseVersionLock = new object();
        /// <summary>
        /// The lock serializes overlapping checks, for example a new GetInfo that starts while a
        /// check from an earlier, timed-out call is still running.
        /// </summary>
        private void UpdateDatabaseVersion()
        {
            lock (_databaseVersionLock)
            {
                try
                {
                    _databaseSynchronized = _versionRespository.GetDatabaseSynchronized();
                }
                catch (Exception e)
                {
                    _databaseSynchronized = false;
                    GlobalContainer.Unity.Resolve<IApplicationLogger>().LogError(new MonitoringException(ComponentName, e), ErrorCode.InfrastructureErrorServiceGetDatabaseSynchronized);
                }
            }
        }

        public void KeepAlive()
        {
            Interlocked.Increment(ref _requestCount);
            // Restart sets the timer to zero and keeps it running, so IdleTime measures the time
            // since the last KeepAlive, or since construction.
            _lastRequest.Restart();
        }

        public MonitoringDataContract GetInfo()
        {
            var task = new Task(UpdateDatabaseVersion);
            task.Start();
            // When the wait times out it returns without cancelling the task. The snapshot then
            // carries the previous result (null if no check has finished yet), and the late result
            // is stored for the next call.
            task.Wait(5000);
            var info = new MonitoringDataContract
            {
                Name = ComponentName,
                Version = _version,
                DatabaseSynchronized = _databaseSynchronized,
                Host = Host,
                IdleTime = _lastRequest.ElapsedMilliseconds / 1000,
                RequestCount = _requestCount,
                UpTime = _upTime.ElapsedMilliseconds / 1000
            };

            return info;
        }

        public virtual MonitoringExtendedDataContract GetExtendedInfo()
        {
            var info = new MonitoringExtendedDataContract { Name = ComponentName, Host = Host, Values = new Dictionary<string, string>() };

            var process = System.Diagnostics.Process.GetCurrentProcess();

            info.Values.Add(MonitoringKey.ProcessName.ToString(), process.ProcessName);
            // The "g" format gives a short general TimeSpan, for example 1.5 seconds of CPU time
            // becomes "0:00:01.5".
            info.Values.Add(MonitoringKey.CpuTime.ToString(), process.TotalProcessorTime.ToString("g"));
            // The invariant culture keeps the counts free of culture-specific formatting.
            info.Values.Add(MonitoringKey.Threads.ToString(), process.Threads.Count.ToString(CultureInfo.InvariantCulture));

            info.Values.Add(MonitoringKey.ProcessorCount.ToString(), Environment.ProcessorCount.ToString(CultureInfo.InvariantCulture));

            return info;
        }

        /// <summary>
        /// Adds "Redis" when RedisConnectionHelper reports that the cache is in use and "Memory"
        /// otherwise. Subclasses call it to extend their reports.
        /// </summary>
        protected void AddCacheModeExtendedInfo(MonitoringExtendedDataContract info)
        {
            string cacheMode = "Memory";
            if (RedisConnectionHelper.IsUsingCache())
                cacheMode = "Redis";
            info.Values.Add(MonitoringKey.CacheMode.ToString(), cacheMode);
        }

        /// <summary>
        /// Several processes with the same name get numbered performance-counter instance names, so
        /// this scans every "Process" instance whose name contains the filter. For each one it
        /// opens a read-only "ID Process" counter and returns the instance whose raw value equals
        /// pid. If no instance matches, it returns the filter itself.
        /// </summary>
        private static string GetProcessInstanceName(int pid, string filter)
        {
            var category = new PerformanceCounterCategory("Process");

            var instances = category.GetInstanceNames().Where(i => i.Contains(filter)).ToArray();;

            foreach (var instance in instances)
            {
                using (var counter = new PerformanceCounter("Process", "ID Process", instance, true))
                {
                    if ((int)counter.RawValue == pid)
                    {
                        return instance;
                    }
                }
            }

            return filter;
        }
    }
}
