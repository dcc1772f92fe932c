/*
 * Kinds of failure; Exception is 0, the default.
 */
namespace Infrastructure.DataContract.Enum
{
    public enum TorsaTroExceptionType
    {
        Exception,
        Timeout,
        Fault,

        ServerException
    }
}
