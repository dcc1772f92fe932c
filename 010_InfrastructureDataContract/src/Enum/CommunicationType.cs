/*
 * Communication channels or formats, numbered implicitly from zero up to three.
 */
namespace Infrastructure.DataContract.Enum
{
    public enum CommunicationType
    {
        CPHA,
        MCIP,
        HL7,
        Rejected
    }
}
