/*
 * Fixes a ranking of CommunicationNotificationMessageType values as the order of entries in one
 * shared list, so callers can rank notifications by list position instead of by the enum's numeric
 * values. The list starts with WaitingMessage and ends with SimPinNotSettedMessage. Blank lines
 * between entries only group them in the source and have no effect at run time.
 */
using System.Collections.Generic;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Has a single static member, so the static field initializer builds the list once before its
    /// first use, and every caller in the application domain shares it.
    /// </summary>
    public static class OrderedCommunicationNotificationMessageType
    {
        /// <summary>
        /// Position is the rank: IndexOf returns 0 for WaitingMessage and counts up from there. It
        /// returns -1 for any enum value not listed, so ordering by IndexOf puts unlisted values
        /// first unless the caller handles -1. No value appears twice, so each listed value has
        /// exactly one position. readonly only fixes the field's reference, so Add, Remove, Insert
        /// or Sort still change the list for every user. Moving an entry shifts the rank of every
        /// entry between its old and new places.
        /// </summary>
        public static readonly List<CommunicationNotificationMessageType> OrderedList = new List<CommunicationNotificationMessageType>()
        {
            CommunicationNotificationMessageType.WaitingMessage,
            CommunicationNotificationMessageType.WrongSMSCAccessInformationMessage,

            CommunicationNotificationMessageType.WrongSMSCTypeMessage,
            CommunicationNotificationMessageType.SmscaccessInformationModificationFailedMessage,
            CommunicationNotificationMessageType.SmscconnectionErrorMessage,

            CommunicationNotificationMessageType.GatewayNoResponseMessage,
            CommunicationNotificationMessageType.NetworkUnreachableMessage,
            CommunicationNotificationMessageType.NumberMaxConnectAttemptsMessage,
            CommunicationNotificationMessageType.NetworkNoRouteMessage,
            CommunicationNotificationMessageType.HostUnreachableMessage,

            CommunicationNotificationMessageType.SMSCDownMessage,
            CommunicationNotificationMessageType.NetworkDownMessage,
            CommunicationNotificationMessageType.ConnectionRefusedMessage,

            CommunicationNotificationMessageType.PortalNotActivatedMessage,
            CommunicationNotificationMessageType.MissingRecipientUserMessage,
            CommunicationNotificationMessageType.PortalDisabledMessage,

            CommunicationNotificationMessageType.InvalidMessageCachedMessage,
            CommunicationNotificationMessageType.PortalProxyAuthenticationFailedMessage,

            CommunicationNotificationMessageType.MessageCouldNotBeSentMessage,
            CommunicationNotificationMessageType.LowSignalMessage,

            CommunicationNotificationMessageType.WarningActiveSimMessage,
            CommunicationNotificationMessageType.ModemSuccessfullyChangedMessage,
            CommunicationNotificationMessageType.DormantSimMessage,

            CommunicationNotificationMessageType.ErrorTransceiverNotFoundMessage,
            CommunicationNotificationMessageType.ErrorNoModemDetectedMessage,
            CommunicationNotificationMessageType.ErrorModemIsNotActiveMessage,
            CommunicationNotificationMessageType.ErrorModemIsAlreadyInUseMessage,
            CommunicationNotificationMessageType.ErrorModemHasBeenChangedOrRemovedMessage,

            CommunicationNotificationMessageType.AtCommandForRemovingRespondsErrorMessage,
            CommunicationNotificationMessageType.MessageCouldNotBeValidatedMessage,
            CommunicationNotificationMessageType.UnknownMessageException,

            CommunicationNotificationMessageType.NumberOfMessagesExceededMessage,
            CommunicationNotificationMessageType.ErrorForRemovingPduMessageInTheSimMessage,
            CommunicationNotificationMessageType.TransceiverDisabledMessage,
            CommunicationNotificationMessageType.TransceiverDownMessage,
            CommunicationNotificationMessageType.InternetConnectionErrorMessage,


            CommunicationNotificationMessageType.NoSavedProfileMessage,
            CommunicationNotificationMessageType.ErrorNoActiveProfileMessage,
            CommunicationNotificationMessageType.CustomException,

            CommunicationNotificationMessageType.MissingTransceiverToEstablishConnectionMessage,
            CommunicationNotificationMessageType.ErrorAtCommandCheckNotWorkingMessage,
            CommunicationNotificationMessageType.ErrorNoAvailableRicipientMessage,
            CommunicationNotificationMessageType.MessageEncodedInvalidMessage,
            CommunicationNotificationMessageType.ErrorNoSimOrSmscAddressMessage,
            CommunicationNotificationMessageType.ModemNotRespondingMessage,
            CommunicationNotificationMessageType.SelectedMessageProtocolDownMessage,
            CommunicationNotificationMessageType.CouldNotSplitMessageMessage,
            CommunicationNotificationMessageType.UnsupportedModemException,
            CommunicationNotificationMessageType.GeneralModemFailureMessage,
            CommunicationNotificationMessageType.SimPinNotSettedMessage
        };
    }
}
