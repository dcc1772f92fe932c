/*
 * Note order in a patient file; MostRecentToOldest is 0, so it is the default.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.PatientFileNotesSortingOption))]
    public enum PatientFileNotesSortingOption
    {
        MostRecentToOldest = 0,
        Chronological = 1
    }
}
