/*
 * Result filter whose two hooks do nothing, so a subclass overrides only the one it needs and
 * inherits the redirect settings from FilterAttribute.
 */
using Solvenor.MVCwin.Filters.basefilter;
using Solvenor.MVCwin.Filters.context;
using Solvenor.MVCwin.Filters.itf;

namespace Solvenor.MVCwin.Filters.impl
{
    public class ResultFilterAttribute : FilterAttribute, IResultFilter
    {
        #region IResultFilter Membres

        public virtual void OnResultExecuted(ResultExecutedContext filterContext) { }

        public virtual void OnResultExecuting(ResultExecutingContext filterContext) { }

        #endregion
    }
}
