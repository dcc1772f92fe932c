/*
 * Gives indexed access to ServiceApplyTo entries, plus a Uris string array.
 */
using System.Configuration;

namespace Infrastructure.Server.STS.Configuration
{
    public interface IServiceApplyToCollection
    {
        ServiceApplyTo this[int index] { get; }

        string[] Uris { get; }
    }
}
