/*
 * Which date the follow-ups report searches on: due, completion or creation date, numbered 0 to 2.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(global::Infrastructure.DataContract.Resources.Enum.FollowUpsReportSearchType))]
    public enum FollowUpsReportSearchType
    {
        DueDate = 0,
        CompletionDate = 1,
        CreationDate = 2,
    }
}
