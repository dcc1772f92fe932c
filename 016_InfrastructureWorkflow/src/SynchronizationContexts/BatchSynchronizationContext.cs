/*
 * Sets up the shared thread-pool synchronizer as a low-priority, non-interactive pool for batch
 * work, with its pool sizes read from tenant configuration.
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
    public class BatchSynchronizationContext : ThreadPoolSynchronizer, IBatchSynchronizationContext
    {
        public BatchSynchronizationContext()
            : base("Batch ThreadPool", GlobalContainer.Unity.Resolve<IConfigurationLoader>())
        {
            // Registers this pool's own settings with the configuration read cycle, each paired
            // with a value (100 initial, 50 increase, 0 processors), in addition to the three
            // settings the base constructor registered.
            ConfigurationLoader.AddTenantConfigToReadCycle(new GetConfigurationParam(ConfigurationProperty.SyncContextNumberOfThreadInitialBatch, 100),
                                                           new GetConfigurationParam(ConfigurationProperty.SyncContextNumberOfThreadIncreaseBatch, 50),
                                                           new GetConfigurationParam(ConfigurationProperty.SyncContextNumberOfProcessorBatch, 0));

            // Replaces the Normal priority set by the base constructor, and each work item queued
            // here is stamped with it.
            ThreadPriority = ThreadPriority.Lowest;

            ThreadList.InitialPoolSizeParam = ConfigurationProperty.SyncContextNumberOfThreadInitialBatch;
            ThreadList.IncrementPoolSizeParam = ConfigurationProperty.SyncContextNumberOfThreadIncreaseBatch;
            ThreadList.NbProcessorParam = ConfigurationProperty.SyncContextNumberOfProcessorBatch;
            ThreadList.ProcessorRatio = 0.25;
            ThreadList.IsInteractive = false;

            // Runs last so the thread list starts only after its parameter names, ratio and
            // interactive flag are assigned.
            InitializeThreadPool();
        }
    }
}
