/*
 * Outcome codes for a printing template request; NoError is zero.
 */
namespace Infrastructure.DataContract.Enum
{
    public enum PrintingTemplateErrorType
    {
        NoError = 0,
        PrintingTemplateNotFound = 1
    }
}
