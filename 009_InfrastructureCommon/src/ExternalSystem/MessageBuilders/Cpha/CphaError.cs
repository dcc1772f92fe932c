/*
 * CPHA error codes with explicit numbers; Undefined is zero, the default.
 */
namespace Infrastructure.Common.ExternalSystem.MessageBuilders.Cpha
{
    public enum CphaError
    {
        Undefined            = 0,

        FieldTooLong         = 1
    }
}
