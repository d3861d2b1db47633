/*
 * Contract for filters called with a context before a result runs and after it has run.
 */
using Solvenor.MVCwin.Filters.context;

namespace Solvenor.MVCwin.Filters.itf
{
    public interface IResultFilter
    {
        void OnResultExecuted(ResultExecutedContext filterContext);
        void OnResultExecuting(ResultExecutingContext filterContext);
    }
}
