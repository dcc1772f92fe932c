/*
 * Numbers the kinds of tags for analytic data, each with an explicit value from 0 to 40. Tenant
 * (7) and TenantId (4) are separate members.
 */
namespace Infrastructure.Server.Helper.AnalyticData
{
    public enum AnalyticTagType
    {
        WorkflowType = 0,

        ExternalSystem = 1,

        ExternalSystemStatus = 2,

        ExternalSystemMessage = 3,

        TenantId = 4,

        ComunityType = 5,

        LeaderName = 6,

        Tenant = 7,

        WorkStation = 8,

        ReportName = 9,

        TorsaTroResquestType = 10,

        TargetId = 11,

        TaskType = 12,

        UssTransactionName = 13,

        MethodName = 14,

        Environment = 15,

        UserName = 16,

        HubName = 17,

        IpAddress = 18,

        SourceId = 19,

        RequestType = 20,

        ServiceId = 21,

        TransactionName = 22,

        TransactionTime = 23,

        CallerId = 24,

        Result = 25,

        ApiKey = 26,

        MessageType = 27,

        PharmacyLinkNetworkType = 28,

        SchedulerThreadType = 29,

        NotificationStatus = 30,

        TransactionId = 31,

        Targets = 32,

        SqlJobName = 33,

        SqlJobStatus = 34,

        PharmacyLinkMessageName = 35,

        PharmacyLinkAction = 36,

        PharmacyLinkPaymentCardProvided = 37,

        PharmacyLinkManagePaymentResult = 38,

        IsFromPatientPortal = 39,

        /// <summary>
        /// Highest value in use. A new member needs an unused number such as 41, because C# accepts
        /// duplicate enum values without complaint and two tags would then compare equal.
        /// </summary>
        LoginResult = 40
    }
}
