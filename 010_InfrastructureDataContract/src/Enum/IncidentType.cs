/*
 * Incident kinds numbered implicitly 0 to 5; ConfidentialityBreach, last at 5, shares its name
 * with the attribute on IncidentEvent members.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(global::Infrastructure.DataContract.Resources.Enum.IncidentType))]
    public enum IncidentType
    {
        Undefined,
        Accident,
        Incident,
        Observation,
        Other,
        ConfidentialityBreach
    }
}
