/*
 * Same members as the FastFill, Parata and ScriptPro messenger contracts, but declared separately,
 * so implementing one does not satisfy the others.
 */
using System;
using Pharmacy.DataContract.Dispenser;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.Dispensing.KirbyLesterKLSR
{
    public interface IKirbyLesterKLSRMessenger
    {
        void Connect(string server, int port);
        void Disconnect();

        void Send(Guid messageUid, DispenserMessageType messageType, string message);

        void SetExceptionHandler(Action<Exception> handler);
        void SetDispenserMessageCallback(Action<DispenserMessageDataContract> callback);
    }
}
