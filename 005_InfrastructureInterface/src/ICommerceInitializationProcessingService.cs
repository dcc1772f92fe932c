#region Usings

using System;
using System.ServiceModel;
using Infrastructure.DataContract.Commerce;
using Infrastructure.DataContract.Data;
using Pharmacy.DataContract;

#endregion

namespace Infrastructure.Interface
{
    /// <summary>
    ///     The commerce initialization definitions.
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(SystemInitializationDataContract))]
    public interface ICommerceInitializationProcessingService
    {
        #region Methods

        /// <summary>
        /// The queue initialization task.
        /// </summary>
        /// <param name="queueSystemInitializationDataContract">
        /// The queue system initialization data contract.
        /// </param>
        /// <returns>
        /// The <see cref="Guid"/>.
        /// </returns>
        [OperationContract]
        Guid QueueInitializationTask(
            SimpleContextRequestDataContract<QueueSystemInitializationDataContract>
                queueSystemInitializationDataContract);

        #endregion
    }
}
