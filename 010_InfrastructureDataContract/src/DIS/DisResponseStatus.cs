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
        UserLicenseMissing,

        /// <summary>
        /// The request failed.
        /// </summary>
        Failed,

        /// <summary>
        /// The request was completed with issues.
        /// </summary>
        CompletedWithIssues,

        /// <summary>
        /// The request succeeded (a status of its own, read beside Accepted).
        /// </summary>
        Success,

        /// <summary>
        /// A Success that the action accepts with a refusal.
        /// </summary>
        SuccessWithRefuse,

        /// <summary>
        /// No reply came back for the request.
        /// </summary>
        Failure,
        /// <summary>
        /// The drug-check service could not be reached.
        /// </summary>
        EliotCommunicationError,
        /// <summary>
        /// The drug-check service returned an error.
        /// </summary>
        EliotError,
        /// <summary>
        /// The order was routed without enough information for the drug check.
        /// </summary>
        OrderRoutedWithoutEnoughInformationForEliotCheck,
        /// <summary>
        /// The service found several matches.
        /// </summary>
        ServiceFoundMultipleMatches,
        /// <summary>
        /// The system is offline.
        /// </summary>
        SystemOffline,
        /// <summary>
        /// The request timed out.
        /// </summary>
        Timeout
    }
}
