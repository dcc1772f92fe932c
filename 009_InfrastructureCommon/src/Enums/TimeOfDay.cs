/*
 * Part of the day, with Undefined as the default zero value.
 */
namespace Infrastructure.Common.Enums
{
    public enum TimeOfDay
    {
        Undefined,
        StartOfDay,
        MidDay,
        EndOfDay
    }
}
