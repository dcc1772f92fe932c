namespace Infrastructure.DataContract.DIS
{
    /// <summary>
    /// Define only the status that the client must manage.
    /// </summary>
    public enum DisResponseStatus
    {
        /// <summary>
        /// Numbered implicitly from 0, so Refused is the default value. Insert new members only at
        /// the end.
        /// </summary>
        Refused,
        Accepted,
        ProcessingError,
        CommunicationError,
        AuthenticationError,
        Queued,
        NoAuthentication,
        AcceptedWithRefusal,
        ExpiredCredentials,
        NonBlockingRefusal,
        ManagedByQueue,
        ProfileOutDated,
        Skipped,
        Retry,
        UserLicenseMissing
    }
}
