/*
 * Dictionary of endpoint binding settings keyed by a string.
 */
namespace Infrastructure.Client.Security
{
    using System.Collections.Generic;

    public class ContractCollection : Dictionary<string, EndpointBinding>
    {
    }
}
