/*
 * Contract for filters that receive an exception raised during a controller call.
 */
using Solvenor.MVCwin.Filters.context;

namespace Solvenor.MVCwin.Filters.itf
{
    public interface IExceptionFilter
    {
        void OnException(ExceptionContext filterContext);
    }
}
