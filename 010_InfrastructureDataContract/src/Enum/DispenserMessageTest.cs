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
        EventReceived,

        /// <summary>
        /// The message is being sent.
        /// </summary>
        Sending,

        /// <summary>
        /// The message was sent.
        /// </summary>
        Sent,

        /// <summary>
        /// A message from the dispenser was received.
        /// </summary>
        Received,

        /// <summary>
        /// Information (a log line) was received from the dispenser.
        /// </summary>
        InformationReceived,

        /// <summary>
        /// The dispenser processed the message without errors.
        /// </summary>
        ProcessedOk,

        /// <summary>
        /// The dispenser processed the message with errors.
        /// </summary>
        ProcessedWithErrors,

        /// <summary>
        /// The dispenser reported the work order as done.
        /// </summary>
        Success,

        /// <summary>
        /// The dispenser finished the work order.
        /// </summary>
        Finished,

        /// <summary>
        /// The work order status results were read.
        /// </summary>
        Completed,

        /// <summary>
        /// An error report is waiting to be handled.
        /// </summary>
        Waiting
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
        WorkOrderStatus,

        /// <summary>
        /// General message (acknowledgements).
        /// </summary>
        General,

        /// <summary>
        /// Log line sent by the dispenser.
        /// </summary>
        Log,

        /// <summary>
        /// Status of a work order.
        /// </summary>
        Status,

        /// <summary>
        /// Results of a work order.
        /// </summary>
        WorkOrderResults,

        /// <summary>
        /// Status of an electronic MAR request.
        /// </summary>
        ElectronicMarStatus,

        /// <summary>
        /// Results of a work order status request.
        /// </summary>
        GetWorkOrderStatusResults,

        /// <summary>
        /// Status of a fill request.
        /// </summary>
        FillStatus,

        /// <summary>
        /// Error reported for a dispenser request.
        /// </summary>
        ReportError,

        /// <summary>
        /// Error reported for a MAR request.
        /// </summary>
        MarReportError,

        /// <summary>
        /// Error reported for an electronic MAR request.
        /// </summary>
        EmarReportError
    }
}
