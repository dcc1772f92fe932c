using System.ComponentModel;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Noms des répertoires dans lequels les fax seront stockées pour les faire envoyer
    /// </summary>
    public enum CommunicationFolder
    {
        /// <summary>
        /// The Description holds the actual folder name, with its exact case, that is used for the
        /// folder; the numeric code is separate from that text.
        /// </summary>
        [Description("INBOX")]
        InboxFolderName = 0,

        /// <summary>
        /// Pour mettre les faxs à la corbeille
        /// </summary>
        [Description("Trash")]
        TrashFolderName = 1,

        [Description("Drafts")]
        DraftsFolderName = 2,

        [Description("Sent")]
        SentFolderName = 3,

        [Description("Outbox")]
        OutboxFolderName = 4,

        /// <summary>
        /// The inbox as the account names it (its member name).
        /// </summary>
        [Description("Inbox")]
        Inbox = 5
    }
}
