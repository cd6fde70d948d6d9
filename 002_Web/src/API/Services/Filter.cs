/*
 * Pages a query: counts rows, stores total pages and a clamped page number on the filter, then
 * returns just that page.
 */
using Web.API.Model;
using System;
using System.Linq;
using System.Web;

namespace Web.API.Services
{
    public static class Filter
    {
        public static IQueryable<T> Apply<T>(this IQueryable<T> query, BaseFilter filter)
        {
            decimal count = query.Count();
            decimal div = count / BaseFilter.MaximumPerPage;
            // Rounds up to a whole page: 25 rows at 10 per page give 2.5, plus 1 is 3.5, cast to 3
            // pages.
            if ((div != (int)div)) div += 1;
            filter.TotalPages = Math.Max(1, (int)div);
            filter.PageNumber = Math.Min(filter.PageNumber ?? 0, filter.TotalPages);
            filter.PageNumber = Math.Max(filter.PageNumber ?? 0, 1);
            if (filter.PageNumber > 1)
                query = query.Skip(((int)filter.PageNumber - 1) * BaseFilter.MaximumPerPage);
            query = query.Take(BaseFilter.MaximumPerPage);
            return query;
        }
    }
}
