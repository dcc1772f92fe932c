using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Infrastructure.Common;
using Infrastructure.Common.Thread;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Parameter;
using Infrastructure.Server.Configuration;
using Unity;

namespace Infrastructure.Server.BackGroundThread
{
    public class ServerBackgroundThread : BackgroundThread
    {
        internal static bool ConfigurationLoaderInitialized;
        private static ConfigurationLoader _configurationLoder;

        [DllImport("kernel32.dll")]
        public static extern int GetCurrentThreadId();

        private int ProcessorCount { get; set; }

        public ServerBackgroundThread(ServerBackgroundThreadParameters threadParameters)
            : base(threadParameters)
        {
            ProcessorCount = Environment.ProcessorCount;
        }

        protected ServerBackgroundThreadParameters ServerThreadParameters
        {
            get { return (ServerBackgroundThreadParameters) ThreadParameters; }
        }

        protected sealed override void BackgroundThreadRoutine()
        {
            var affinity = GetThreadAffinity(ServerThreadParameters.ThreadAffinityGroup);
            if (affinity >= 0)
            {
                try
                {
                    System.Threading.Thread.BeginThreadAffinity();
                    CurrentThread.ProcessorAffinity = new IntPtr(affinity);

                    base.BackgroundThreadRoutine();
                }
                finally
                {
                    CurrentThread.ProcessorAffinity = new IntPtr(0xFFFF);
                    System.Threading.Thread.EndThreadAffinity();
                }

            }
            else
            {
                base.BackgroundThreadRoutine();
            }
        }

        internal int GetThreadAffinity(ThreadAffinityGroup group)
        {
            if (!ConfigurationLoaderInitialized)
            {
                if (ServerThreadParameters.PharmacyService == null)
                {
                    if (GlobalContainer.Unity.IsRegistered<Proxy.IPharmacyCdmServiceSimpleClient>())
                    {
                        ServerThreadParameters.PharmacyService = GlobalContainer.Unity.Resolve<Proxy.IPharmacyCdmServiceSimpleClient>();
                    }
                    else
                    {
                        ConfigurationLoaderInitialized = true;
                        return -1;
                    }
                }

                _configurationLoder = new ConfigurationLoader(ServerThreadParameters.PharmacyService);
                _configurationLoder.AddTenantConfigToReadCycle(new GetConfigurationParam(ConfigurationProperty.SyncContextNumberOfProcessorBatch, 0));
                _configurationLoder.AddTenantConfigToReadCycle(new GetConfigurationParam(ConfigurationProperty.SyncContextNumberOfProcessorResponsive, 0));

                ConfigurationLoaderInitialized = true;
            }

            if (_configurationLoder != null)
            {
                int processors;

                if (group == ThreadAffinityGroup.BatchAffinity)
                {
                    processors = _configurationLoder.Get<int>(ConfigurationProperty.SyncContextNumberOfProcessorBatch);
                    processors = processors == 0 ? (int) (ProcessorCount * 0.25) : processors;
                }
                else
                {
                    processors = _configurationLoder.Get<int>(ConfigurationProperty.SyncContextNumberOfProcessorResponsive);
                    processors = processors == 0 ? (int) (ProcessorCount * 0.75) : processors;
                }

                if (processors >= ProcessorCount)
                {
                    return -1; // use default processor affinity
                }

                if (processors < 1)
                {
                    processors = 1;
                }

                return (int) ProcessorAffinity.GetAffinity(group != ThreadAffinityGroup.BatchAffinity, processors, ProcessorCount);
            }

            return -1;
        }

        private ProcessThread CurrentThread
        {
            get
            {
                int id = GetCurrentThreadId();

                return (from th in Process.GetCurrentProcess().Threads.Cast<ProcessThread>()
                    where th.Id == id
                    select th).Single();
            }
        }
    }
}
