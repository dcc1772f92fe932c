/*
 * Sets up the shared thread-pool synchronizer as an interactive pool that runs queued work at
 * below-normal priority, with its pool sizes read from tenant configuration.
 */
using Infrastructure.Common;
using Infrastructure.Common.Interfaces;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Parameter;
using Infrastructure.Workflow.Interfaces;
using Unity;
using System.Threading;

namespace Infrastructure.Workflow.SynchronizationContexts
{
    public class ResponsiveSynchronizationContext : ThreadPoolSynchronizer, IResponsiveSynchronizationContext
    {
        public ResponsiveSynchronizationContext()
            : base("Responsive ThreadPool", GlobalContainer.Unity.Resolve<IConfigurationLoader>())
        {
            // Registers this pool's own settings, paired with 100, 25 and 0, under keys that are
            // separate from the batch pool's keys and from the base settings.
            ConfigurationLoader.AddTenantConfigToReadCycle(new GetConfigurationParam(ConfigurationProperty.SyncContextNumberOfThreadInitialResponsive, 100),
                                                           new GetConfigurationParam(ConfigurationProperty.SyncContextNumberOfThreadIncreaseResponsive, 25),
                                                           new GetConfigurationParam(ConfigurationProperty.SyncContextNumberOfProcessorResponsive, 0));

            // Overrides the base Normal priority, so each work item posted here carries
            // BelowNormal, one step above the batch pool's Lowest.
            ThreadPriority = ThreadPriority.BelowNormal;

            ThreadList.InitialPoolSizeParam = ConfigurationProperty.SyncContextNumberOfThreadInitialResponsive;
            ThreadList.IncrementPoolSizeParam = ConfigurationProperty.SyncContextNumberOfThreadIncreaseResponsive;
            ThreadList.NbProcessorParam = ConfigurationProperty.SyncContextNumberOfProcessorResponsive;
            // Three times the batch pool's ratio of 0.25.
            ThreadList.ProcessorRatio = 0.75;
            ThreadList.IsInteractive = true;

            // Called after all thread list settings above are assigned, so initialization sees
            // them.
            InitializeThreadPool();
        }
    }
}
