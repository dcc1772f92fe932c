/*
 * Cuts a query down to one page by skipping (pageNumber − 1) × pageSize rows and taking pageSize
 * rows, so page 3 of size 20 skips 40. A page size of zero or less becomes 1000, and a page number
 * of zero or less becomes 1.
 */
using System;
using System.Linq;
using System.Linq.Expressions;

namespace Infrastructure.Server.Data
{
    public static class Paging
    {
        public static IQueryable<T> GetPage<T, TResult>(this IQueryable<T> query, int pageNumber, int pageSize, Expression<Func<T, TResult>> orderByProperty)
        {
            if (pageSize <= 0)
            {
                pageSize = 1000;
            }

            // This counts the whole query first. When all rows fit in one page, any requested page
            // falls back to page 1, so page 5 of 30 rows with size 50 still returns those 30 rows.
            if(query.Count() <= pageSize || pageNumber <= 0)
            {
                pageNumber = 1;
            }

            int page  = (pageNumber - 1) * pageSize;

            query = query.OrderBy(orderByProperty);
            return query
                .Skip(page)
                .Take(pageSize);
        }

        public static IQueryable<T> GetPage<T>(this IQueryable<T> query, int pageNumber, int pageSize)
        {
            if (pageSize <= 0)
            {
                pageSize = 1000;
            }

            if (pageNumber <= 0)
            {
                pageNumber = 1;
            }

            int page = (pageNumber - 1) * pageSize;
            return query
                .Skip(page)
                .Take(pageSize);
        }
    }
}
