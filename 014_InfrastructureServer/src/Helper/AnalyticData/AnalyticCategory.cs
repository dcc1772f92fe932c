/*
 * Numbers the categories that group analytic metrics; IDataAnalyticLogger takes one per call and
 * defaults to None (0). Each value is explicit, so inserting a member does not shift existing
 * numbers.
 */
namespace Infrastructure.Server.Helper.AnalyticData
{
    public enum AnalyticCategory
    {
        None = 0,

        Workflow = 1,

        ExternalSystem = 2,

        Database = 3,

        Reporting = 4,

        Extraction = 5,

        NodeCouncil = 6,

        Notifications = 7,

        Torsatro = 8,

        Agenda = 9,

        Commerce = 10,

        AutoResetThirdParty = 11,

        eMARApi = 12,

        QueueableProcessor = 13,

        TaskProgressionPurger = 14,

        CyvivexSharedServices = 15,

        WCFCommunication = 16,

        TorsaTroQueue = 17,

        TorsaTroSynchro = 18,

        Cyvivex = 19,

        WorkflowRecovery = 20,

        PharmacyLink = 21
    }
}
