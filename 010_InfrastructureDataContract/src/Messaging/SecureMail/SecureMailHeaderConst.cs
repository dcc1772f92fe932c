/*
 * Collects mail header names as const strings. Their values compile into each caller, so changing
 * one requires rebuilding the code that uses it.
 */
namespace Infrastructure.DataContract.Messaging.SecureMail
{
    /// <summary>
    /// Contain some usefull SecureMail X-Headers name constants.
    /// </summary>
    public static class SecureMailHeaderConst
    {
        /// <summary>
        /// In-Reply-To and References are the standard RFC 5322 threading headers; most names below
        /// use the X- prefix.
        /// </summary>
        public const string InReplyTo = "In-Reply-To";
        public const string References = "References";
        public const string XForwardedMessageId = "X-Forwarded-Message-Id";
        public const string Priority = "Priority";
        public const string Importance = "Importance";
        public const string XPriority = "X-Priority";
        public const string XSecureMessageType = "X-Secure-Message-Type";
        public const string XAcknowledgementCode = "X-Acknowledgement-Code";
        public const string XDesiredAck = "X-Desired-Ack";

        public const string XEffectiveTime = "X-Effective-Time";
        public const string XEffectivePeriodHigh = "X-Effective-Period-High";
        public const string XEffectivePeriodLow = "X-Effective-Period-Low";
        public const string XTopic = "X-Topic";
        public const string XTopicPriority = "X-Topic-Priority";
        public const string XSource = "X-Source";
        /// <summary>
        /// X-ExpiryDate has no hyphen between Expiry and Date, unlike X-Effective-Time, so the
        /// exact spelling must be matched.
        /// </summary>
        public const string XExpiryDate = "X-ExpiryDate";

        /// <summary>
        /// X-PreviousTopic likewise has no inner hyphen, unlike X-Topic-Priority.
        /// </summary>
        public const string XPreviousTopic = "X-PreviousTopic";

        public const string XLocked = "X-Locked";

        /// <summary>
        /// The fax cover page, patient name and patient OID headers share the X-Custom- prefix.
        /// </summary>
        public const string XCustomFaxCoverPage = "X-Custom-Fax-Cover-Page";

        public const string XCustomPatientName = "X-Custom-Patient-Name";

        public const string XCustomPatientOID = "X-Custom-Patient-OID";
    }
}
