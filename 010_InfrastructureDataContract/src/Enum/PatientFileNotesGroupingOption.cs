/*
 * How patient file notes are grouped: None (0), by subject, or by author.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.PatientFileNotesGroupingOption))]
    public enum PatientFileNotesGroupingOption
    {
        None = 0,
        Subject = 1,
        Author = 2
    }
}
