using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Mapping status
    /// </summary>
    [EnumResource(typeof(Resources.Enum.MappingStatus))]
    public enum MappingStatus
    {
        /// <summary>
        /// Static values are already created in the application.
        /// </summary>
        Static = 0,

        /// <summary>
        /// Software has found a value that could match, user verification needed before validating it.
        /// </summary>
        Suggested = 1,

        /// <summary>
        /// Value already associated, nothing to do.
        /// </summary>
        Approved = 2,

        /// <summary>
        /// Value manually rejected by software user.
        /// </summary>
        Rejected = 3,

        /// <summary>
        /// Mapping value has been set to indicate that it should be added in database.
        /// </summary>
        ToCreate = 4,

        /// <summary>
        /// Mapping value has been created in application database.
        /// </summary>
        Created = 5,

        /// <summary>
        /// Mapping value has been created at runtime in Mapping Manager, it can't be modified in application database.
        /// </summary>
        CreatedAtRuntime = 6,

        /// <summary>
        /// These statuses have no summary, so their meaning comes only from how they are used and
        /// from their resource text.
        /// </summary>
        ToValidate = 7,
        ToUpdate = 8,
        AdditionalReversedStatic = 9,
        Updated = 10,
        Generated = 11,
        ToCommunicate = 12,

        /// <summary>
        /// Value not set.
        /// </summary>
        NotDefined = 255,
        Assigned = 13
    }
}
