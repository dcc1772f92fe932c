/*
 * Sorts mapping statuses into overlapping groups through one extension predicate per group:
 * relevant, needing creation, needing update, to keep, and for export. Each predicate only checks
 * the single value it is given. One status can fall into several groups; Approved, for example, is
 * relevant, needs an update, is kept and is exported.
 */
namespace Infrastructure.DataContract.Enum
{
    public static class MappingStatusExtensions
    {
        public static bool IsRelevant(this MappingStatus status)
        {
            switch (status)
            {
                // Statuses with no case here, such as Assigned, fall to default and give false,
                // the same result as the explicit false cases.
                case MappingStatus.Approved:
                case MappingStatus.Created:
                case MappingStatus.CreatedAtRuntime:
                case MappingStatus.Generated:
                    return true;
                case MappingStatus.ToUpdate:
                case MappingStatus.ToCreate:
                case MappingStatus.Rejected:
                case MappingStatus.ToCommunicate:
                default:
                    return false;
            }
        }

        public static bool NeedsCreation(this MappingStatus status)
        {
            return status == MappingStatus.ToCreate;
        }

        public static bool NeedsUpdate(this MappingStatus status)
        {
            // Approved and Generated are also relevant, so a status can be both relevant and
            // pending an update.
            return status == MappingStatus.ToUpdate
                || status == MappingStatus.Approved
                || status == MappingStatus.Generated;
        }

        public static bool ShouldKeep(this MappingStatus status)
        {
            // Rejected and ToCommunicate are kept even though IsRelevant returns false for them.
            return status == MappingStatus.Approved
                || status == MappingStatus.Assigned
                || status == MappingStatus.Created
                || status == MappingStatus.CreatedAtRuntime
                || status == MappingStatus.Rejected
                || status == MappingStatus.ToCommunicate;
        }

        public static bool IsForExport(this MappingStatus status)
        {
            // Created, CreatedAtRuntime and Generated are not exported.
            return status == MappingStatus.Approved
                || status == MappingStatus.Rejected
                || status == MappingStatus.ToCreate
                || status == MappingStatus.ToUpdate
                || status == MappingStatus.ToCommunicate;
        }
    }
}
