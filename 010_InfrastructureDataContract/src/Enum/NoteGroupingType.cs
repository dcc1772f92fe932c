/*
 * How notes are grouped: by modification date either way, by subject or by author; None is 0.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.NoteGroupingType))]
    public enum NoteGroupingType
    {
        None = 0,
        GroupByModificationDateMore = 1,
        GroupByModificationDateLess = 2,
        GroupBySubject = 3,
        GroupByAuthor = 4
    }
}
