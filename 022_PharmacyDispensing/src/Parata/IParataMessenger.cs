/*
 * Connect, send Guid-keyed typed messages, disconnect, and register callbacks; a separate type
 * from the other identical messenger contracts.
 */
using System;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Dispenser;

namespace Pharmacy.Dispensing.Parata
{
    public interface IParataMessenger
    {
        void Connect(string server, int port);
        void Disconnect();

        void Send(Guid messageUid, DispenserMessageType messageType, string message);

        void SetExceptionHandler(Action<Exception> handler);
        void SetDispenserMessageCallback(Action<DispenserMessageDataContract> callback);
    }
}
