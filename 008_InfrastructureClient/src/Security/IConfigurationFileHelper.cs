/*
 * Declares one member: a read-only string property named File.
 */
using Infrastructure.Common;

using Unity;

namespace Infrastructure.Client.Security
{
    public interface IConfigurationFileHelper
    {
        string File { get; }
    }
}
