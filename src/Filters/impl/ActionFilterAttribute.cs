/*
 * Action filter whose two hooks do nothing, so a subclass overrides only the one it needs and
 * inherits the redirect settings from FilterAttribute.
 */
using Solvenor.MVCwin.Filters.basefilter;
using Solvenor.MVCwin.Filters.context;
using Solvenor.MVCwin.Filters.itf;

namespace Solvenor.MVCwin.Filters.impl
{
    public class ActionFilterAttribute : FilterAttribute, IActionFilter
    {
        #region IActionFilter Membres

        public virtual void OnActionExecuted(ActionExecutedContext postContext) { }

        public virtual void OnActionExecuting(ActionExecutingContext preContext) { }

        #endregion
    }
}
