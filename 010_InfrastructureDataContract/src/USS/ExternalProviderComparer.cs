/*
 * Treats two external providers as equal when their ServiceUniqueId and MemberId both match, for
 * use in LINQ set operations and dictionaries.
 */
using System.Collections.Generic;

namespace Infrastructure.DataContract.USS
{
    public class ExternalProviderComparer : IEqualityComparer<ExternalProviderDataContract>
    {
        public bool Equals(ExternalProviderDataContract x, ExternalProviderDataContract y)
        {
            return x.ServiceUniqueId == y.ServiceUniqueId && x.MemberId == y.MemberId;
        }

        public int GetHashCode(ExternalProviderDataContract obj)
        {
            // Both arguments and their MemberId must be non-null, or these calls throw
            // NullReferenceException.
            return obj.ServiceUniqueId.GetHashCode() + obj.MemberId.GetHashCode();
        }
    }
}
