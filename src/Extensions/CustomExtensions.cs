/*
 * Reads filter attributes off an action method through reflection and sorts them into a
 * FilterInfo, one list per filter interface.
 */
using Solvenor.MVCwin.Controller.itf;
using Solvenor.MVCwin.Filters.basefilter;
using Solvenor.MVCwin.Filters.itf;

using System.Collections.Generic;
using System.Reflection;

namespace Solvenor.MVCwin.Extensions
{
    public static class CustomExtensions
    {
        /// <summary>
        /// Returns null rather than an empty list when the method carries no attribute of type
        /// TFilter.
        /// </summary>
        public static IList<TFilter> GetCustomAttributes<TFilter>(this MethodInfo methodInfo)
        {
            // Passing false reads only the attributes declared on this method, not those on a
            // method it overrides.
            var attributes = methodInfo.GetCustomAttributes(typeof(TFilter), false);
            if (attributes == null || attributes.Length == 0)
                return null;

            List<TFilter> items = new List<TFilter>();
            // The cast succeeds because the reflection call returned only attributes assignable to
            // TFilter.
            foreach (TFilter item in attributes)
                items.Add(item);
            return items;

        }

        public static FilterInfo GetFilters(this MethodInfo action)
        {
            // Any kind with no attribute becomes null here, which replaces the empty list
            // FilterInfo starts with, so callers must check each list for null.
            return new FilterInfo
            {
                AuthorizationFilters = action.GetCustomAttributes<IAuthorizationFilter>(),
                ActionFilters = action.GetCustomAttributes<IActionFilter>(),
                ResultFilters = action.GetCustomAttributes<IResultFilter>(),
                ExceptionFilters = action.GetCustomAttributes<IExceptionFilter>()
            };
        }
    }
}
