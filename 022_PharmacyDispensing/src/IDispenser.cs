/*
 * WCF service contract for a dispenser. Only the members marked OperationContract (fill, connect,
 * disconnect and product retrieval) are service operations. The callback setters, Url and Device
 * are reachable only on the interface directly.
 */
using System;
using System.ServiceModel;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Dispenser;

namespace Pharmacy.Dispensing
{
    [ServiceContract]
    public interface IDispenser
    {
        void SetExceptionHandler(Action<Exception> handler);
        void SetDispenserMessageCallback(Action<DispenserMessageDataContract> callback);
        
        [OperationContract]
        void FillRequest(FillRequestDataContract fillRequestDataContract);

        [OperationContract]
        void Disconnect();

        [OperationContract]
        bool Connect(string serverUrl);
        
        string Url { get; }
        
        [OperationContract]
        void RetrieveDispenserProducts();

        DeviceDataContract Device { get; set; }
    }
}
