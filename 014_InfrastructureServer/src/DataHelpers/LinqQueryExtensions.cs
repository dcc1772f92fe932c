using System;
using System.Linq;
using Infrastructure.Common.Interfaces;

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

        /// <summary>
        /// Keeps the rows whose Id is the given one.
        /// </summary>
        public static IQueryable<T> FilterById<T>(this IQueryable<T> query, long id) where T : class, IIdentifierBaseEntity
        {
            return query.Where(e => e.Id == id);
        }

        /// <summary>
        /// Keeps the rows whose UniqueId is the given one.
        /// </summary>
        public static IQueryable<T> FilterByUniqueId<T>(this IQueryable<T> query, Guid uniqueId) where T : class, IIdentifierBaseEntity
        {
            return query.Where(e => e.UniqueId == uniqueId);
        }
    }
}
