namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Only Error has an explicit code, 0; the rest follow implicitly from 1, so their order is
    /// their code.
    /// </summary>
    public enum DispenserMessageState : int
    {
        /// <summary>
        /// Message is in error
        /// </summary>
        Error = 0,

        /// <summary>
        /// Message still needs to be sent
        /// </summary>
        MessageSent,

        /// <summary>
        /// Message was accepted
        /// </summary>
        MessageAccepted,

        /// <summary>
        /// Message was refused
        /// </summary>
        MessageRefused,

        /// <summary>
        /// Event was received
        /// </summary>
        EventReceived
    }

    /// <summary>
    /// Members are numbered implicitly from 0. New members go at the end to keep existing codes.
    /// </summary>
    public enum DispenserMessageType : int
    {
        /// <summary>
        /// This is code 0, the default for a message type.
        /// </summary>
        AckNack = 0,

        RequestInventory,

        ReceiveInventory,

        /// <summary>
        /// Commander un emballage
        /// </summary>
        FillRequest,

        /// <summary>
        /// This is code 4.
        /// </summary>
        FillEvent,

        /// <summary>
        /// Commander un emballage Pacmed
        /// </summary>
        PacmedRequest,

        /// <summary>
        /// Commander un emballage SynMed
        /// </summary>
        SynMedRequest,

        /// <summary>
        /// Commander électronique du MAR
        /// </summary>
        SynMedElectronicMarRequest,

        /// <summary>
        /// WorkOrderStatus is code 8.
        /// </summary>
        WorkOrderStatus
    }
}
