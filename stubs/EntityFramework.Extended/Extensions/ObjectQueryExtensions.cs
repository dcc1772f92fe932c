// Stand-in for EntityFramework.Extended (assembly EntityFramework.Extended, namespace
// EntityFramework.Extensions), written from the callers in this project: a query built from an
// expression over an Entity Framework query.
using System;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Linq.Expressions;

namespace EntityFramework.Extensions
{
    /// <summary>
    /// Helpers on Entity Framework object queries.
    /// </summary>
    public static class ObjectQueryExtensions
    {
        /// <summary>
        /// Builds, through the query provider of <paramref name="source"/>, the object query of
        /// <paramref name="expression"/>; <paramref name="type"/> is the entity type the source
        /// queries, which the provider already knows.
        /// </summary>
        public static ObjectQuery CreateQuery(this IQueryable source, Expression expression, Type type)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            if (expression == null)
            {
                throw new ArgumentNullException("expression");
            }

            var query = source.Provider.CreateQuery(expression) as ObjectQuery;
            if (query == null)
            {
                throw new InvalidOperationException("The source is not an Entity Framework object query.");
            }

            return query;
        }
    }
}
