/*
 * Contract for filters that decide whether an action may run.
 */
using Solvenor.MVCwin.Filters.context;

namespace Solvenor.MVCwin.Filters.itf
{
    public interface IAuthorizationFilter
    {
        void OnAuthorization(AuthorizationContext filterContext);
    }
}
