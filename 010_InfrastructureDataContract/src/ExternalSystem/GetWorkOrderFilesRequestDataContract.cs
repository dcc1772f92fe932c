using Infrastructure.DataContract.ExternalSystem.Interface;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Interface;
using System;

namespace Infrastructure.DataContract.ExternalSystem
{
    /// <summary>
    /// Task request for the files of a work order. It implements IPharmacyLinkTask so it can be
    /// handled as a task.
    /// </summary>
    public class GetWorkOrderFilesRequestDataContract : DataContractBase, IPharmacyLinkTask
    {
        // Public

        public Guid WorkOrderUniqueId { get; set; }

        /// <summary>
        /// Computed and fixed, so it is never taken from input.
        /// </summary>
        public TaskProgressionType TaskProgressionType => TaskProgressionType.PharmacyLinkGetWorkOrderFilesTask;
        #region Constructor

        /// <summary>
        /// Obsolete this constructor.  This constructor is available for serialization, but should not be used in code.
        /// The base constructor is needed to force any derived constructors to at least provide WebClientId from any call
        /// </summary>
        [Obsolete("Do not use this constructor, only for serialization")]
        public GetWorkOrderFilesRequestDataContract() { }

        /// <summary>
        /// The constructor to use in code. It sets the only input this request has.
        /// </summary>
        public GetWorkOrderFilesRequestDataContract(Guid workOrderUniqueId)
        {
            WorkOrderUniqueId = workOrderUniqueId;
        }

        #endregion
    }

}
