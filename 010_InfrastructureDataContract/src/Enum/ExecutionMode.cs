/*
 * Run modes Normal, Import and Export, implicitly numbered 0, 1 and 2.
 */
namespace Infrastructure.DataContract.Enum
{
    public enum ExecutionMode
    {
        Normal,
        Import,
        Export
    }
}
