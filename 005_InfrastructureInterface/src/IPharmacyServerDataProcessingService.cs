/*
 * Declares a WCF contract with a single one-way operation that starts a pharmacy extraction;
 * unlike the other contracts, it takes its data contract directly, not inside a Request<T>
 * envelope.
 */
using System.ServiceModel;
using Infrastructure.DataContract;
using Infrastructure.DataContract.ExternalSystem;

namespace Infrastructure.Interface
{
    /// <summary>
    /// Interfaz de comunicación para la interconexión.
    /// </summary>
    [ServiceContract]
    public interface IPharmacyServerDataProcessingService
    {
        #region Export Pharmacy

        /// <summary>
        /// ServiceKnownType lets the serializer accept either listed type in place of the declared
        /// parameter type.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        [ServiceKnownType(typeof(ExecuteExtractTransactionsDataContract))]
        [ServiceKnownType(typeof(ExecuteExtractSalesSummaryDataContract))]
        void ExtractPharmacyTransaction(ExecuteExtractPharmacyDataContract extractPharmacyDataContract);

        #endregion
    }
}
