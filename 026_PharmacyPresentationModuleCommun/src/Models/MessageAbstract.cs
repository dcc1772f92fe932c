/*
 * Wraps a secure mail or fax message for display in a message list. The constructor uses type
 * tests on a lightweight header to create the matching inner message, and copies addresses,
 * subject, dates, flags and patient details into it. UpdateValuesFromMailMessage later replaces
 * that inner message with a clone of the loaded message. It also sets the body and, for a PDF fax
 * attachment, a PDF document source. Most display properties read through the inner MailMessage
 * and raise change notifications so bound views refresh. Inbound messages show their sender, while
 * outbound and draft messages show their first receiver.
 */
namespace Pharmacy.Presentation.Module.Communications.Models 
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Net.Mail;
    using System.Windows;
    using Controllers.Interfaces;

    using Infrastructure.Common;
    using Infrastructure.DataContract;
    using Infrastructure.DataContract.Attributes;
    using Infrastructure.DataContract.Enum;
    using Infrastructure.DataContract.Formatter;
    using Infrastructure.DataContract.Messaging;
    using Infrastructure.DataContract.Messaging.MailDataContract;
    using Infrastructure.DataContract.Messaging.SecureMail;

    using Microsoft.Practices.Prism.ViewModel;
    using CommonServiceLocator;
    using Unity;

    using Pharmacy.Presentation.Module.Communications.Controllers;
    using Pharmacy.Presentation.Module.Communications.Properties;
    using Pharmacy.Presentation.Module.Communications.Resources;
    using Pharmacy.Presentation.Module.Communications.ViewModels.Resources;

    using Telerik.Windows.Documents.Fixed;

    /// <summary>
    /// Header-derived values such as date, flags, addresses and display name live in fields here.
    /// Subject, priority, uid, patient data and attachments live in the inner MailMessage, so
    /// replacing MailMessage changes those values without their setters running.
    /// </summary>
    public class MessageAbstract : NotificationObject
    {
        private IEnumerable<string> cc;
        private DateTime date;
        private IEnumerable<string> to;
        private string body;
        private string from;
        private MailMessageDataContract mailMessage;
        private MessageFlags messageFlags;
        private bool isSelected;
        private bool isShowingPatientMessages;
        private DateTime? modificationDate;

        private string displayName;
        private string firstToAddress;
        private string senderAddress;
        private PdfDocumentSource pdfDocumentSource;

        /// <summary>
        /// This is a public field rather than a property, so assigning it raises no notification.
        /// The constructor may overwrite it for faxes shown in patient-message views.
        /// </summary>
        public MessageType Type;

        /// <summary>
        /// At most one of the two type tests below matches a given header. A null header matches
        /// neither and returns early, which leaves MailMessage unset and every header-derived field
        /// at its default.
        /// </summary>
        public MessageAbstract(MailHeaderDataContract mailHeader, MessageType messageType, bool isShowingPatientMessages = false)
        {
            this.Type = messageType;
            this.IsShowingPatientMessages = isShowingPatientMessages;
            var secureMailHeader = mailHeader as SecureMailHeader;

            if (secureMailHeader != null)
            {
                this.MailMessage = new SecureMailMessage();
                if (secureMailHeader.To != null)
                {
                    // Select is deferred, so To re-reads the header's receiver list each time it
                    // is enumerated. It keeps the plain Address values, whereas
                    // UpdateValuesFromMailMessage later uses CompleteAddress.
                    this.To = secureMailHeader.To.Select(to => to.Address);

                    // Only the first receiver supplies displayName and firstToAddress.
                    // SenderDisplayName and SenderAddress show these for outbound and draft
                    // messages.
                    if (secureMailHeader.To.Any())
                    {
                        displayName = secureMailHeader.To.First().DisplayName;
                        firstToAddress = secureMailHeader.To.First().Address;
                    }
                }

                if (secureMailHeader.Cc != null)
                {
                    this.Cc = secureMailHeader.Cc.Select(cc => cc.Address);
                }
            }

            var faxHeader = mailHeader as FaxHeader;

            if (faxHeader != null)
            {
                this.MailMessage = new FaxMessage();
                // This assigns the field directly, so no To notification is raised. The list
                // always holds one entry, which is null or empty when the fax has no receiver
                // number.
                this.to = new List<string> { faxHeader.To };
                // When the fax has no receiver number and a sender exists, the sender's display
                // name is shown instead. For example, an empty To with a sender named by a
                // ten-digit number shows the formatter's version of that number.
                this.displayName = TryGetFormatedFaxNumber((string.IsNullOrEmpty(faxHeader.To) && faxHeader.From != null) ? faxHeader.From.DisplayName : faxHeader.To);
                firstToAddress = TryGetFormatedFaxNumber(faxHeader.To);

                var faxMessage = (FaxMessage)this.MailMessage;
                faxMessage.PatientName = faxHeader.PatientName;
                faxMessage.PatientUniqueId = faxHeader.PatientUniqueId;
                faxMessage.IsInbound = faxHeader.IsInbound;
                // Status is assigned only here, from a fax header, and raises no notification.
                this.Status = faxHeader.Status;

                // A blank fax subject becomes the inbound fax text before the general copy below.
                // That copy only fills an empty subject, so the blank header subject never
                // overwrites it.
                if (string.IsNullOrWhiteSpace(faxHeader.Subject))
                {
                    this.MailMessage.Subject = MailViewModel.InboundFaxSubject;
                }

                // In patient-message views, the passed-in type is replaced by the fax's own
                // direction. SenderAddress and SenderDisplayName then follow inbound or outbound
                // regardless of the folder type given.
                if (isShowingPatientMessages)
                {
                    this.Type = faxHeader.IsInbound ? MessageType.Inbound : MessageType.Outbound;
                }
            }

            // The fields below apply to both kinds of message and need a header; a null header
            // stops here.
            if (mailHeader == null)
            {
                return;
            }

            this.MailMessage.Uid = mailHeader.Uid;
            this.MailMessage.Priority = mailHeader.Priority;
            if (string.IsNullOrEmpty(this.MailMessage.Subject))
            {
                this.MailMessage.Subject = mailHeader.Subject;
            }

            this.date = mailHeader.TimeStamp;
            this.modificationDate = mailHeader.ModificationDate;
            // DateToolTip is computed from modificationDate, which is assigned as a field just
            // above, so its notification has to be raised by hand.
            this.RaisePropertyChanged(() => this.DateToolTip);

            if (mailHeader.From != null)
            {
                // The sender name passes through the fax-number formatter for secure mail as well.
                // A display name longer than ten characters comes back unchanged.
                this.from = TryGetFormatedFaxNumber(mailHeader.From.DisplayName);
                this.senderAddress = mailHeader.From.Address;
            }

            this.messageFlags = mailHeader.MessageFlags;
        }

        /// <summary>
        /// Only values of at most ten characters are offered to the phone formatter. Null or longer
        /// values come back unchanged, as does any value for which the formatter returns null or
        /// empty. For example, a 25-character name is returned as is, while a ten-digit string
        /// becomes the formatter's non-empty result.
        /// </summary>
        static string TryGetFormatedFaxNumber(string number)
        {
            if (number == null || number.Length > 10)
            {
                return number;
            }

            var formattedNumber = PhoneNumberFormatter.GetFormattedPhoneNumber(number);
            if (!string.IsNullOrEmpty(formattedNumber))
            {
                return formattedNumber;
            }

            return number;
        }

        public IMessagingController MessagingController
        {
            // The controller is resolved from the Unity container through the service locator on
            // every read; this object caches nothing.
            get { return ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<IMessagingController>(); }
        }

        //For update the Message Body and To , From and Cc Addresses
        public void UpdateValuesFromMailMessage(MailMessageDataContract message)
        {
            var msgMessage = message as SecureMailMessage;
            if (msgMessage != null)
            {
                // The inner message becomes the result of Clone rather than the passed-in object.
                // Because of the MailMessage setter, every binding is notified.
                this.MailMessage = (SecureMailMessage)msgMessage.Clone();
                this.To = msgMessage.To.Select(to => to.CompleteAddress);

                if (msgMessage.To.Any())
                {
                    this.displayName = msgMessage.To.First().DisplayName;
                    this.firstToAddress = msgMessage.To.First().Address;
                }

                // Cc is replaced only when the loaded message has at least one Cc entry. Otherwise
                // the value taken from the header stays.
                if (msgMessage.Cc != null && msgMessage.Cc.Count > 0)
                {
                    this.Cc = msgMessage.Cc.Select(cc => cc.CompleteAddress);
                }

                // Each call sets exactly one of BodyHtml and BodyText, and the other keeps its
                // earlier value. Body prefers BodyHtml whenever it is non-null.
                if (message.IsBodyHtml)
                {
                    this.BodyHtml = message.Body;
                }
                else
                {
                    this.BodyText = message.Body;
                }
            }

            var faxMessage = message as FaxMessage;
            if (faxMessage != null)
            {
                // A PDF source is built only when the attachment name ends in .pdf, in any letter
                // case, and its id is positive. The stream reads the attachment by that id. In
                // every other case PdfDocumentSource keeps its previous value.
                if (faxMessage.Attachment != null && faxMessage.Attachment.Name.EndsWith(".pdf", StringComparison.InvariantCultureIgnoreCase) && faxMessage.Attachment.AttachmentId > 0L)
                {
                    var attachmentStream = new AttachmentStream(faxMessage.Attachment.AttachmentId);
                    this.PdfDocumentSource = new PdfDocumentSource(attachmentStream);
                }

                // The clone replaces the inner message after the PDF check. Its notification for
                // every property refreshes Subject, Attachments and the patient bindings.
                this.MailMessage = (FaxMessage)faxMessage.Clone();

                // Subject now reads the new clone, so a blank fax subject becomes the inbound fax
                // text, as in the constructor.
                if (string.IsNullOrWhiteSpace(this.Subject))
                {
                    this.Subject = MailViewModel.InboundFaxSubject;
                }

                // Unlike the constructor, the shown receiver here is ToName, while firstToAddress
                // still comes from the raw To number.
                this.To = new List<string> { faxMessage.ToName };
                this.displayName = TryGetFormatedFaxNumber((string.IsNullOrEmpty(faxMessage.ToName) && faxMessage.From != null) ? faxMessage.From.DisplayName : faxMessage.ToName);
                firstToAddress = TryGetFormatedFaxNumber(faxMessage.To);

                if (message.IsBodyHtml)
                {
                    this.BodyHtml = message.Body;
                }
                else
                {
                    this.BodyText = message.Body;
                }
            }

            // This runs for both kinds of message. Sender name and address both pass through the
            // fax-number formatter, so an address of ten characters or fewer may come back
            // reformatted.
            if (message.From != null)
            {
                this.From = TryGetFormatedFaxNumber(message.From.DisplayName);
                this.SenderAddress = TryGetFormatedFaxNumber(message.From.Address);
            }
        }
        /// <summary>
        /// Gets or sets the mail message data contract object for this MessageAbstract
        /// </summary>
        internal MailMessageDataContract MailMessage
        {
            get
            {
                return this.mailMessage;
            }

            set
            {
                this.mailMessage = value;
                // An empty property name tells bindings that every property may have changed. This
                // is needed because most display properties read through the inner message.
                this.RaisePropertyChanged(string.Empty);
            }
        }

        public bool IsSelected
        {
            get
            {
                return this.isSelected;
            }

            set
            {
                // The equality guard keeps redundant selection notifications from reaching the
                // list.
                if (value == this.isSelected)
                {
                    return;
                }

                this.isSelected = value;
                this.RaisePropertyChanged(() => this.IsSelected);
            }
        }
        /// <summary>
        /// Gets or sets the message flags for this message.
        /// </summary>
        public MessageFlags MessageFlags
        {
            get
            {
                return this.messageFlags;
            }

            set
            {
                if (value == this.messageFlags)
                {
                    return;
                }

                this.messageFlags = value;
                this.RaisePropertyChanged(() => this.MessageFlags);
                // IsRead and IsAnswered are derived from the flags, so they are notified together
                // with MessageFlags.
                this.RaisePropertyChanged(() => this.IsRead);
                this.RaisePropertyChanged(() => this.IsAnswered);
            }
        }

        /// <summary>
        /// Gets or sets IsRead flag.
        /// </summary>
        public bool IsRead
        {
            get
            {
                return MailHeaderDataContract.FlagsIsRead(this.messageFlags);
            }

            set
            {
                // Only the Seen bit is set or cleared, and every other flag is left intact. The
                // field is changed directly, so only IsRead is notified, and it is notified even
                // when the value does not change.
                if (value)
                {
                    this.messageFlags |= MessageFlags.Seen;
                }
                else
                {
                    this.messageFlags &= ~MessageFlags.Seen;
                }

                this.RaisePropertyChanged(() => this.IsRead);
            }
        }

        /// <summary>
        /// Status comes only from a fax header, and this property raises no notification of its
        /// own.
        /// </summary>
        public bool IsFailedToSend => this.Status == CommunicationFaxStatus.Failed;

        /// <summary>
        /// Gets IsAnswered flag.
        /// </summary>
        public bool IsAnswered
        {
            get
            {
                return MailHeaderDataContract.FlagsIsAnswered(this.messageFlags);
            }
        }

        /// <summary>
        /// Gets or sets the priority for this message.
        /// </summary>
        public MailPriority Priority
        {
            get
            {
                // The value lives on the inner message, so replacing MailMessage changes it
                // without this setter running.
                return this.MailMessage.Priority;
            }

            set
            {
                if (this.MailMessage.Priority != value)
                {
                    this.MailMessage.Priority = value;
                    this.RaisePropertyChanged(() => this.Priority);
                }
            }
        }

        /// <summary>
        /// Gets or sets if the message contains a custom fax coverpage
        /// </summary>
        public bool CustomFaxCoverPage
        {
            get
            {
                // A message that is not a fax reads false here, and the setter ignores any value
                // for such a message.
                var faxMessage = this.MailMessage as FaxMessage;
                return faxMessage != null && faxMessage.CustomFaxCoverPage;
            }

            set
            {
                if (!(this.MailMessage is FaxMessage fax))
                {
                    return;
                }

                if (fax.CustomFaxCoverPage != value)
                {
                    fax.CustomFaxCoverPage = value;
                    this.RaisePropertyChanged(() => this.CustomFaxCoverPage);
                }
            }
        }

        /// <summary>
        /// Gets or sets the date of this message.
        /// </summary>
        public DateTime Date
        {
            get
            {
                return this.date;
            }

            set
            {
                if (this.date != value)
                {
                    this.date = value;
                    this.RaisePropertyChanged(() => this.Date);
                }
            }
        }

        /// <summary>
        /// Gets the tooltip text for modification date
        /// </summary>
        public string DateToolTip
        {
            get
            {
                // With no modification date the tooltip is null. Otherwise the date is converted
                // to local time, formatted by the date converter for the current culture, and
                // placed into the localized ModifiedOn text.
                if (!this.modificationDate.HasValue)
                {
                    return null;
                }

                var formattedString = new Converter.DateToFormattedStringConverter().Convert(this.modificationDate.Value.ToLocalTime(), typeof(string), null, System.Globalization.CultureInfo.CurrentCulture) as string;
                return string.Format(
                    MailViewModel.ModifiedOn,
                    formattedString);
            }
        }

        /// <summary>
        /// Gets the sender display name
        /// </summary>
        public string SenderDisplayName
        {
            get
            {
                // Inbound messages show the sender. Every other type, including All, shows the
                // first receiver's display name.
                if (this.Type == MessageType.Inbound)
                {
                    return this.From;
                }

                return this.displayName;
            }
        }

        /// <summary>
        /// Gets or sets the sender address
        /// </summary>
        public string SenderAddress
        {
            get
            {
                // Inbound returns the sender, outbound and draft return the first receiver, and
                // All returns an empty string. The setter only writes senderAddress, which reads
                // show just for inbound messages.
                if (this.Type == MessageType.Inbound)
                {
                    return this.senderAddress;
                }
                else if (this.Type == MessageType.Outbound || this.Type == MessageType.Draft)
                {
                    return this.firstToAddress;
                }

                return string.Empty;
            }
            set
            {
                this.senderAddress = value;
                this.RaisePropertyChanged(() => this.SenderAddress);
            }
        }
        /// <summary>
        /// Gets the Patient Name Visibility
        /// </summary>
        public Visibility PatientNameVisibility
        {
            get
            {
                // Collapsed removes the element from layout in patient-message views. When no
                // patient name exists, Hidden still reserves its space.
                if (this.IsShowingPatientMessages)
                {
                    return Visibility.Collapsed;
                }

                if (string.IsNullOrEmpty(this.PatientName) == false)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Gets or sets the from address
        /// </summary>
        public string From
        {
            get
            {
                return this.from;
            }

            set
            {
                if (this.@from != value)
                {
                    this.@from = value;
                    this.RaisePropertyChanged(() => this.From);
                    // For inbound messages SenderDisplayName reads From, so it is notified as
                    // well.
                    this.RaisePropertyChanged(() => this.SenderDisplayName);
                }
            }
        }

        /// <summary>
        /// Gets the receivers.
        /// </summary>
        public string Receivers => string.Join(", ", this.to);

        /// <summary>
        /// Gets or sets the list of recievers for this message.
        /// </summary>
        public IEnumerable<string> To
        {
            get
            {
                return this.to;
            }

            set
            {
                // The static Equals compares lists and LINQ sequences by reference, so any newly
                // built sequence counts as a change even if it holds the same addresses.
                if (!Equals(this.to, value))
                {
                    this.to = value;
                    this.RaisePropertyChanged(() => this.To);
                    this.RaisePropertyChanged(() => this.SenderDisplayName);
                }
            }
        }

        /// <summary>
        /// Gets or sets the list of carbon copy (cc) recievers for this message.
        /// </summary>
        public IEnumerable<string> Cc
        {
            get
            {
                // The getter creates an empty list the first time it finds null, so readers such
                // as IsCcPresent never see null.
                return this.cc ?? (this.cc = new List<string>());
            }

            set
            {
                if (this.cc == value)
                {
                    return;
                }
                this.cc = value;
                this.RaisePropertyChanged(() => this.Cc);
            }
        }        
        public string Body
        {
            get
            {
                if (BodyHtml != null) return BodyHtml;
                // Plain text is wrapped in pre tags so whitespace and line breaks are kept when
                // the body is shown as HTML. With neither body loaded, the result is empty.
                if (BodyText != null) return $"<pre>{BodyText}</pre>";
                return string.Empty;
            }
        }

        public PdfDocumentSource PdfDocumentSource
        {
            get
            {
                return pdfDocumentSource;
            }

            set
            {
                // Reference comparison: assigning the same source again raises nothing.
                if (pdfDocumentSource == value)
                {
                    return;
                }

                pdfDocumentSource = value;
                this.RaisePropertyChanged(() => this.PdfDocumentSource);
            }
        }

        /// <summary>
        /// Gets a value indicating whether gets IsCcPresent flag.
        /// </summary>
        public bool IsCcPresent
        {
            get
            {
                // Count enumerates the whole sequence. When Cc came from a deferred Select, that
                // re-runs the projection over its source.
                return this.Cc.Count() != 0;
            }
        }

        /// <summary>
        /// Gets a value indicating whether a receiver exists
        /// </summary>
        public bool IsToPresent
        {
            get
            {
                // Only the first receiver is checked. A fax with a null receiver number gives a
                // list holding just null, which reads false, while an empty number reads true.
                return (this.To != null) && (this.To.FirstOrDefault() != null);
            }
        }

        /// <summary>
        /// Gets the unique id for this message.
        /// </summary>
        public long Uid
        {
            get
            {
                // This reads the inner message directly, unlike MessageUid, which returns 0 when
                // no inner message exists.
                return this.MailMessage.Uid;
            }
        }

        /// <summary>
        /// Gets or sets the subect for this mail.
        /// </summary>
        public string Subject
        {
            get
            {
                return this.MailMessage.Subject;
            }

            set
            {
                if (this.MailMessage.Subject != value)
                {
                    this.MailMessage.Subject = value;
                    this.RaisePropertyChanged(() => this.Subject);
                }
            }
        }

        public override string ToString()
        {
            return string.Format("Date:{0} Subj:{1}, From:{2}", this.Date, this.Subject, this.From);
        }

        public void ForceRaisePropertyChangedForLanguageChanged()
        {
            // Date, Subject and PatientName are re-announced so bindings read them again after a
            // language change.
            this.RaisePropertyChanged(() => this.Date);
            this.RaisePropertyChanged(() => this.Subject);
            this.RaisePropertyChanged(() => this.PatientName);
        }

        /// <summary>
        /// Gets attachments
        /// </summary>
        public IEnumerable<AttachmentDataContract> Attachments
        {
            get
            {
                // Secure mail returns its own attachment collection. A fax gives a one-item list
                // when it has an attachment. Any other case returns null rather than an empty
                // sequence.
                var msgMessage = this.MailMessage as SecureMailMessage;
                if (msgMessage != null)
                {
                    return msgMessage.Attachments;
                }
                var faxMessage = this.MailMessage as FaxMessage;

                return faxMessage?.Attachment == null ? null : new List<AttachmentDataContract> { faxMessage.Attachment };
            }
        }

        /// <summary>
        /// Gets a value indicating whether IsSecureMail flag.
        /// </summary>
        public bool IsSecureMail => this.MailMessage is SecureMailMessage;

        /// <summary>
        /// Gets a value indicating whether IsFax flag.
        /// </summary>
        public bool IsFax => this.MailMessage is FaxMessage;

        /// <summary>
        /// Gets a value indicating whether IsInboundFax flag.
        /// </summary>
        public bool IsInboundFax => this.IsFax && ((FaxMessage)this.MailMessage).IsInbound;

        /// <summary>
        /// Gets a value indicating whether IsBody flag.
        /// </summary>
        public bool HasBody => this.MailMessage != null && !string.IsNullOrEmpty(this.MailMessage.Body);

        /// <summary>
        /// Gets or sets a value indicating whether IsPendingDelete flag.
        /// </summary>
        public bool IsPendingDelete { get; set; }

        /// <summary>
        /// Gets the message Uid from the internal inner message
        /// </summary>
        public long MessageUid
        {
            get
            {
                // This returns 0 when no inner message exists, for example after a null header.
                if (this.MailMessage != null)
                {
                    return this.MailMessage.Uid;
                }

                return 0;
            }
        }

        /// <summary>
        /// Gets the inner message MessageId
        /// </summary>
        public string MessageId
        {
            get
            {
                if (this.MailMessage != null)
                {
                    return this.MailMessage.MessageId;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the list of references for this message, used if the message is a reply.
        /// </summary>
        public List<string> References
        {
            get
            {
                // Only secure mail keeps references; faxes and an unset message return null.
                var msgMessage = this.MailMessage as SecureMailMessage;
                if (msgMessage != null)
                {
                    return msgMessage.References;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the name of the patient that is linked to message.
        /// </summary>
        public string PatientName => SecureMailUtil.GetPatientLabel(this.MailMessage);

        /// <summary>
        /// Gets a value indicating whether gets PatientLinked flag.
        /// </summary>
        public bool PatientLinked => this.PatientUniqueId != Guid.Empty;

        /// <summary>
        /// Gets the PatientId
        /// </summary>
        public Guid PatientUniqueId
        {
            get
            {
                var msgMessage = this.MailMessage as SecureMailMessage;
                // Secure mail counts as linked only when its patient has an identifiers
                // collection. A fax returns its own id. Guid.Empty means no patient, and
                // PatientLinked relies on that.
                if (msgMessage?.SecureMailData?.SecureMailPatient?.Identifiers != null)
                {
                    return msgMessage.SecureMailData.SecureMailPatient.PatientUniqueId;
                }

                var faxMessage = this.MailMessage as FaxMessage;

                return faxMessage != null && faxMessage.PatientUniqueId != Guid.Empty ? faxMessage.PatientUniqueId : Guid.Empty;
            }
        }

        /// <summary>
        /// BodyHtml and BodyText are set only by UpdateValuesFromMailMessage. Neither they nor Body
        /// raise notifications.
        /// </summary>
        public string BodyHtml { get; private set; }

        public string BodyText { get; private set; }

        public CommunicationFaxStatus Status { get; private set; }

        public SecureMailData SecureMailData
        {
            get
            {

                // Faxes and an unset message return null.
                var msgMessage = this.MailMessage as SecureMailMessage;
                return msgMessage?.SecureMailData;

            }
        }

        public bool IsShowingPatientMessages
        {
            get
            {
                return this.isShowingPatientMessages;
            }

            set
            {
                if (this.isShowingPatientMessages == value)
                {
                    return;
                }

                this.isShowingPatientMessages = value;
                // Only PatientNameVisibility depends on this flag here, so it is the single
                // property notified.
                this.RaisePropertyChanged(() => this.PatientNameVisibility);
            }
        }

        /// <summary>
        /// Display text for each value comes from the resource type named in the attribute. All
        /// matches none of the type branches in SenderAddress and SenderDisplayName.
        /// </summary>
        [EnumResource(typeof(Pharmacy.Presentation.Module.Communications.Resources.MessageType))]
        public enum MessageType
        {
            All,
            Inbound,
            Outbound,
            Draft
        }

        /// <summary>
        /// Display text comes from the PatientLinkType resource type; this class itself never reads
        /// these values.
        /// </summary>
        [EnumResource(typeof(Pharmacy.Presentation.Module.Communications.Resources.PatientLinkType))]
        public enum PatientLinkType
        {
            All,
            WithoutPatientLink,
            WithPatientLink
        }
    }
}
