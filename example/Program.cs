/*
 * Runs one ShopController action, chosen by name from the command line, through its filter
 * pipeline the way a dispatcher would, then prints the outcome. Main first sets the static
 * Constants.CurrentUser from the optional user and role arguments, so it is in place before any
 * filter runs. Authorization filters run first, and a Result from them skips everything else.
 * Otherwise the action-executing hooks, the action and the action-executed hooks run in that
 * order. Exception filters follow if the action threw, or the result filters if it did not. The
 * final result is printed as a redirect target or a view name.
 */
using Solvenor.MVCwin.Actions.impl;
using Solvenor.MVCwin.Actions.itf;
using Solvenor.MVCwin.Controller.itf;
using Solvenor.MVCwin.Extensions;
using Solvenor.MVCwin.Filters.context;
using Solvenor.MVCwin.Filters.impl;
using Solvenor.MVCwin.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security.Principal;

namespace Solvenor.MVCwin.Example
{
    public class LoginController : IController
    {
    }

    public class PrintActionFilter : ActionFilterAttribute
    {
        public override void OnActionExecuting(ActionExecutingContext preContext) { Console.WriteLine("Action filter: before the action"); }

        public override void OnActionExecuted(ActionExecutedContext postContext) { Console.WriteLine("Action filter: after the action"); }
    }

    public class PrintResultFilter : ResultFilterAttribute
    {
        public override void OnResultExecuting(ResultExecutingContext filterContext) { Console.WriteLine("Result filter: before the result"); }

        public override void OnResultExecuted(ResultExecutedContext filterContext) { Console.WriteLine("Result filter: after the result"); }
    }

    public class ShopController : IController
    {
        [AuthorizationFilter(ControllerType = typeof(LoginController))]
        [PrintActionFilter]
        [PrintResultFilter]
        public IActionResult Orders() { return new ViewResult("Orders"); }

        [AuthorizationFilter(Roles = "admin", ViewName = "AccessDenied")]
        public IActionResult Admin() { return new ViewResult("Admin"); }

        [ExceptionFilter(ViewName = "Error", ExceptionHandled = true)]
        public IActionResult Crash() { throw new InvalidOperationException("The action failed."); }
    }

    /// <summary>
    /// Does a WinForms application's dispatcher part: runs one action of ShopController with its filters.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            var controller = new ShopController();
            // GetMethod looks up a public method by name and gives null for an unknown name, so
            // "Orders" finds the action while "Foo" or no argument at all reaches the usage
            // message.
            var action = args.Length > 0 ? typeof(ShopController).GetMethod(args[0]) : null;
            if (action == null)
            {
                Console.WriteLine("usage: ACTION [USER ROLE], ACTION one of Orders, Admin, Crash");
                return 1;
            }
            // One argument leaves nobody logged in. ElementAtOrDefault gives null instead of
            // throwing when the role argument is absent, so "Orders ann" builds an identity with a
            // null role.
            Constants.CurrentUser = args.Length < 2 ? null
                : new GenericPrincipal(new CustomIdentity(args[1], args[1], "", args.ElementAtOrDefault(2), true), null);

            // Filters are grouped by kind, and a kind the action lacks comes back as null. That is
            // why every loop below goes through All.
            var filters = action.GetFilters();
            var authorization = new AuthorizationContext(controller);
            // Every authorization filter gets the same context. Its Result after the loop decides
            // whether the action runs at all.
            foreach (var filter in All(filters.AuthorizationFilters))
                filter.OnAuthorization(authorization);
            // Crash has no authorization filter, so nothing is printed for it.
            if (filters.AuthorizationFilters != null)
                Console.WriteLine("Authenticated: {0}, authorized: {1}", authorization.IsAuthenticated, authorization.IsAuthorized);

            var result = authorization.Result;
            // A non-null Result, a redirect or a view, replaces the action: the action and all
            // other filters are skipped.
            if (result == null)
            {
                foreach (var filter in All(filters.ActionFilters))
                    filter.OnActionExecuting(new ActionExecutingContext(controller));
                Exception error = null;
                try
                {
                    // Each ShopController action returns an IActionResult, so the cast holds.
                    // Reflection wraps whatever the action throws in TargetInvocationException,
                    // which is why the catch keeps only InnerException.
                    result = (IActionResult)action.Invoke(controller, null);
                }
                catch (TargetInvocationException e)
                {
                    error = e.InnerException;
                }
                // Action-executed hooks run whether or not the action threw, and they receive the
                // error, which is null on success.
                foreach (var filter in All(filters.ActionFilters))
                    filter.OnActionExecuted(new ActionExecutedContext(controller, false, error));

                if (error != null)
                {
                    var handling = new ExceptionContext(controller, error);
                    foreach (var filter in All(filters.ExceptionFilters))
                        filter.OnException(handling);
                    // The exception is rethrown unless some filter marked it handled. Crash's
                    // filter sets ExceptionHandled through its attribute, so it ends up printed
                    // instead.
                    if (!handling.ExceptionHandled)
                        throw error;
                    Console.WriteLine("Exception handled: {0}", error.Message);
                    // On a handled exception the filter's Result replaces the missing action
                    // result.
                    result = handling.Result;
                }
                else
                {
                    // Result filters run only on success: every executing hook first, then every
                    // executed hook.
                    foreach (var filter in All(filters.ResultFilters))
                        filter.OnResultExecuting(new ResultExecutingContext(controller, result));
                    foreach (var filter in All(filters.ResultFilters))
                        filter.OnResultExecuted(new ResultExecutedContext(controller, result, false, null));
                }
            }

            var redirect = result as RedirectToActionResult;
            Console.WriteLine(redirect != null
                ? "Redirect to " + redirect.ControllerName + "." + redirect.ActionName
                : "View: " + ((ViewResult)result).ViewName);
            return 0;
        }

        /// <summary>
        /// GetFilters gives null for a kind that the action lacks.
        /// </summary>
        private static IEnumerable<T> All<T>(IList<T> filters)
        {
            // Turns a missing kind into an empty sequence so that foreach needs no null check.
            return filters ?? Enumerable.Empty<T>();
        }
    }
}
