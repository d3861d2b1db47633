/*
 * Contract for filters called with a context before an action runs and after it has run.
 */
using Solvenor.MVCwin.Filters.context;

namespace Solvenor.MVCwin.Filters.itf
{
    public interface IActionFilter
    {
        void OnActionExecuting(ActionExecutingContext preContext);
        void OnActionExecuted(ActionExecutedContext postContext);
    }
}
