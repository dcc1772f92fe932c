/*
 * Bit flags that callers combine to tune how a workflow is created, each member other than the
 * combined one holding a single power of two.
 */
using System;

namespace Infrastructure.DataContract.Workflow.Enums
{
    [Flags]
    public enum CreationOptions
    {
        SkipPublish = 1,
        Publish = 2,
        SetOwner = 4,
        /// <summary>
        /// Equals 6 (2 | 4), so HasFlag(PublishAndSetOwner) is true only when both Publish and
        /// SetOwner are set.
        /// </summary>
        PublishAndSetOwner = Publish | SetOwner,
        ReturnStash = 8,
        /// <summary>
        /// Create workflow should trigger HealthCheck process
        /// </summary>
        HealthCheckProcess = 16,
        /// <summary>
        /// Zero holds no bits, so HasFlag(None) is true for every value; testing for None needs an
        /// equality check.
        /// </summary>
        None = 0,
        ImplicitCreate = 32,
        IgnorePublishSlaveCreatedForMaster = 64,
        PublishSlaveCreatedForMaster = 128,
        WillCompleteIfAllBatchIsOk = 256,
        FillPersistentIdentifiersWithEmptyInstances = 512,
        CreateFlags = 1024
    }
}
