/*
 * Contract for the transport behind a dispenser: connect to a host and port, send one message with
 * its id and type, disconnect, and report exceptions and message-state records through callbacks
 * that can be replaced. The Handle methods forward to whichever callback is set.
 */
namespace Pharmacy.Dispensing.KirbyLesterKLSR
{
    using System;
    using Infrastructure.DataContract.Enum;
    using Pharmacy.DataContract.Dispenser;

    public interface IKirbyLesterKLSRMessenger
    {
        Action<Exception> ExceptionHandler { get; }
        Action<DispenserMessageDataContract> DispenserMessageCallback { get; }

        void Connect(string server, int port);

        void Disconnect();

        void Send(Guid messageUid, DispenserMessageType messageType, string message);

        void HandleException(Exception exception);
        void SetExceptionHandler(Action<Exception> exceptionHandler);

        void HandleDispenserMessage(DispenserMessageDataContract dispenserMessage);
        void SetDispenserMessageCallback(Action<DispenserMessageDataContract> callback);
    }
}
