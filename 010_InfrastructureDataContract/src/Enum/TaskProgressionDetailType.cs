/*
 * Detail kinds with text from the StandardTaskProgressionDetailType resource; Error = 0 is the
 * default.
 */
using Infrastructure.DataContract.Attributes;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof (Infrastructure.DataContract.Resources.Enum.StandardTaskProgressionDetailType))]
    public enum TaskProgressionDetailType
    {
        Error,
        Warning,
        Informative
    }
}
