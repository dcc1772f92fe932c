/*
 * Connection settings for a tenant's secure messaging mailbox: credentials, an optional
 * certificate and its password, the host, the IMAP and SMTP ports and SSL use. Two derived checks
 * are built from those fields.
 */
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Messaging
{
    [DataContract]
    public class MessagingServiceInfoDataContract
    {
        [DataMember]
        public long TenantId { get; set; }

        [DataMember]
        public string SecureMessagingUsername { get; set; }

        [DataMember]
        public string SecureMessagingPassword { get; set; }

        [DataMember]
        public string SecureMessagingCertificate { get; set; }

        [DataMember]
        public string SecureMessagingCertificatePassword { get; set; }

        [DataMember]
        public String Host { get; set; }

        [DataMember]
        public int ImapPort { get; set; }

        [DataMember]
        public int SmtpPort { get; set; }

        [DataMember]
        public bool UseSsl { get; set; }

        [DataMember]
        public string CertificateHost { get; set; }

        /// <summary>
        /// True when the username or the password is null, empty or whitespace. Example: a username
        /// with a password of " " gives true. It is not a DataMember, so it is not serialized and
        /// is worked out again on each read.
        /// </summary>
        public bool MissingConfigurationInformation { get { return string.IsNullOrWhiteSpace(SecureMessagingUsername) || string.IsNullOrWhiteSpace(SecureMessagingPassword); } }

        /// <summary>
        /// True once the certificate string holds any non-whitespace character; like the check
        /// above, it is not serialized.
        /// </summary>
        public bool IsCertificateAvailable { get { return !string.IsNullOrWhiteSpace(SecureMessagingCertificate); } }
    }
}
