namespace Pharmacy.DataContract.DIS
{
    /// <summary>
    /// Stages of DIS sign-in; UserCertificate was added after Completed.
    /// </summary>
    public enum DisAuthenticationStage
    {
        Unknown = 0,
        Login = 1,
        Session = 2,
        NextToken = 3,
        Renew = 4,
        ChangePassword = 5,
        Expired = 6,
        /// <summary>
        /// it means that DIS can be queried
        /// </summary>
        Completed = 7,

        UserCertificate = 8,
        UserNotAuthorized = 9,
        DisWorkingOffline = 10,
        DisWorkingOnline = 11
    }
}
