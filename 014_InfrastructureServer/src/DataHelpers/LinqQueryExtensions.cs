using System.Linq;

namespace Infrastructure.Server.DataHelpers
{
    public static class LinqQueryExtensions
    {
        /// <summary>
        /// A null, zero or negative count returns the query unchanged, so no Take is added.
        /// </summary>
        public static IQueryable<T> TakeSafe<T>(this IQueryable<T> query, int? count)
        {
            IQueryable<T> originalQuery = query;
            if (count.HasValue && count > 0)
            {
                originalQuery = query.Take(count.Value);
            }

            return originalQuery;
        }
    }
}
