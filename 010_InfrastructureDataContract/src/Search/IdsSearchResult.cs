/*
 * Pairs an array of long identifiers with an optional tenant id.
 */
namespace Infrastructure.DataContract.Search
{
    public class IdsSearchResult
    {
        public long[] Ids { get; set; }
        public int? TenantId { get; set; }
    }
}
