namespace Pharmacy.Presentation.Module.Communications.Models.DesignDataModels
{
    using System;
    using System.Net.Mail;

    using Infrastructure.DataContract.Messaging.SecureMail;

    /// <summary>
    /// Design data model for an email.
    /// </summary>
    public partial class MessageDesignData : MessageAbstract
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MessageDesignData"/> class.
        /// </summary>
        public MessageDesignData()
            : this(MailPriority.Normal, new Random().Next())
        {
        }
    }
}
