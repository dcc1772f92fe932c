/*
 * Sunday through Saturday take 0 to 6, the same numbers as System.DayOfWeek, so casting between
 * them keeps the day; All is 7 and None is short.MaxValue, 32767.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// http://msdn.microsoft.com/en-us/library/system.dayofweek.aspx
    /// </summary>
    [EnumResource(typeof(global::Infrastructure.DataContract.Resources.Enum.EnumDayOfWeek))]
    public enum EnumDayOfWeek
    {
        Sunday,
        Monday,
        Tuesday,
        Wednesday,
        Thursday,
        Friday,
        Saturday,
        None = short.MaxValue,
        All = 7
    }
}
