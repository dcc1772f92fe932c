/*
 * Categories of message-building validation results, from Other through Fatal and Warning.
 */
namespace Infrastructure.Common.ExternalSystem.MessageBuilders
{
    public enum ValidationType
    {
        Other,
        CphaError,
        DispensingFee,
        COBNotAllowed,
        Fatal,
        Warning,
    }
}
