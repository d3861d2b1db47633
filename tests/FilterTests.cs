/*
 * Tests filter discovery and the behaviour of the authorization, exception, action and result
 * filter attributes. ShopController's empty methods only carry the attributes and are never
 * invoked. The helpers Filters, Authorize and Handle repeat the dispatcher's loops over one kind
 * of filter. Authorize writes the static Constants.CurrentUser before running filters, so these
 * tests share that state.
 */
using Solvenor.MVCwin.Actions.impl;
using Solvenor.MVCwin.Controller.itf;
using Solvenor.MVCwin.Extensions;
using Solvenor.MVCwin.Filters.basefilter;
using Solvenor.MVCwin.Filters.context;
using Solvenor.MVCwin.Filters.impl;
using Solvenor.MVCwin.Properties;
using Solvenor.MVCwin.Util;
using System;
using System.Security.Principal;
using Xunit;

namespace Solvenor.MVCwin.Tests
{
    /// <summary>
    /// Redirects are expected to carry this type's simple name, "LoginController".
    /// </summary>
    public class LoginController : IController
    {
    }

    /// <summary>
    /// Stores the contexts it is given, so a test can check that the very same instances arrived.
    /// </summary>
    public class RecordingActionFilter : ActionFilterAttribute
    {
        public ActionExecutingContext Before;
        public ActionExecutedContext After;

        public override void OnActionExecuting(ActionExecutingContext preContext) { Before = preContext; }

        public override void OnActionExecuted(ActionExecutedContext postContext) { After = postContext; }
    }

    public class RecordingResultFilter : ResultFilterAttribute
    {
        public ResultExecutingContext Before;
        public ResultExecutedContext After;

        public override void OnResultExecuting(ResultExecutingContext filterContext) { Before = filterContext; }

        public override void OnResultExecuted(ResultExecutedContext filterContext) { After = filterContext; }
    }

    public class ShopController : IController
    {
        [AuthorizationFilter(ControllerType = typeof(LoginController))]
        [RecordingActionFilter]
        [RecordingResultFilter]
        public void Members() { }

        /// <summary>
        /// The spaces and the empty entry in this list exercise trimming in the theory cases.
        /// </summary>
        [AuthorizationFilter(Roles = " admin, ,editor ", ViewName = "Denied")]
        public void Admin() { }

        /// <summary>
        /// Listed names are expected to match a user name regardless of case.
        /// </summary>
        [AuthorizationFilter(Users = " Alice, ,bob ", ViewName = "Denied")]
        public void Named() { }

        /// <summary>
        /// This filter sets neither ViewName nor ControllerType, so a denied user has nowhere to
        /// go, and the test expects an exception.
        /// </summary>
        [AuthorizationFilter(Roles = "admin")]
        public void Unrouted() { }

        /// <summary>
        /// ObjectDisposedException derives from InvalidOperationException, so it counts as a match
        /// here, while ArgumentException does not.
        /// </summary>
        [ExceptionFilter(ExceptionType = typeof(InvalidOperationException), ViewName = "Error", ExceptionHandled = true)]
        public void Fails() { }

        /// <summary>
        /// ExceptionHandled is left unset here, and the test expects the context to end up not
        /// handled.
        /// </summary>
        [ExceptionFilter(ControllerType = typeof(LoginController), ActionName = "Retry")]
        public void FailsToLogin() { }

        [ExceptionFilter]
        public void FailsUnrouted() { }
    }

    /// <summary>
    /// One class, so that the tests that set the static Constants.CurrentUser never run in parallel.
    /// </summary>
    public class FilterTests
    {
        private static readonly ShopController Controller = new ShopController();

        private static FilterInfo Filters(string action)
        {
            return typeof(ShopController).GetMethod(action).GetFilters();
        }

        /// <summary>
        /// With a null user, CurrentUser is null, which means nobody is logged in. The role goes
        /// both to the identity and, as the only role, to the principal. There is no null guard on
        /// AuthorizationFilters because every action passed in has one.
        /// </summary>
        private static AuthorizationContext Authorize(string action, string user, string role, bool loggedIn = true)
        {
            Constants.CurrentUser = user == null ? null
                : new GenericPrincipal(new CustomIdentity(user, user, "pwd", role, loggedIn), new[] { role });
            var context = new AuthorizationContext(Controller);
            foreach (var filter in Filters(action).AuthorizationFilters)
                filter.OnAuthorization(context);
            return context;
        }

        private static ExceptionContext Handle(string action, Exception exception)
        {
            var context = new ExceptionContext(Controller, exception);
            foreach (var filter in Filters(action).ExceptionFilters)
                filter.OnException(context);
            return context;
        }

        [Fact]
        public void GetFiltersGroupsByKindWithNullForMissingKind()
        {
            var filters = Filters("Members");

            Assert.IsType<AuthorizationFilterAttribute>(Assert.Single(filters.AuthorizationFilters));
            Assert.IsType<RecordingActionFilter>(Assert.Single(filters.ActionFilters));
            Assert.IsType<RecordingResultFilter>(Assert.Single(filters.ResultFilters));
            Assert.Null(filters.ExceptionFilters);
        }

        [Fact]
        public void AuthorizationPassesRedirectsShowsViewOrThrows()
        {
            // Result stays null, meaning the dispatcher would go on to run the action.
            var passed = Authorize("Admin", "ann", "admin");
            Assert.Null(passed.Result);
            Assert.True(passed.IsAuthenticated);
            Assert.True(passed.IsAuthorized);

            // With nobody logged in, the redirect goes to LoginController using Constants.Execute,
            // because the filter sets no ActionName.
            var nobody = Authorize("Members", null, null);
            Assert.False(nobody.IsAuthenticated);
            Assert.False(nobody.IsAuthorized);
            var redirect = Assert.IsType<RedirectToActionResult>(nobody.Result);
            Assert.Equal("LoginController", redirect.ControllerName);
            Assert.Equal(Constants.Execute, redirect.ActionName);
            // A logged-in user whose identity is flagged as not logged in gets the same redirect.
            Assert.IsType<RedirectToActionResult>(Authorize("Members", "ann", "admin", loggedIn: false).Result);

            // Authenticated but lacking a listed role, the user gets the Denied view.
            var denied = Authorize("Admin", "ann", "guest");
            Assert.Equal("Denied", Assert.IsType<ViewResult>(denied.Result).ViewName);
            Assert.True(denied.IsAuthenticated);
            Assert.False(denied.IsAuthorized);

            var error = Assert.Throws<Exception>(() => Authorize("Unrouted", "ann", "guest"));
            Assert.Equal(Resources.ArgumentMissingException, error.Message);
        }

        /// <summary>
        /// "ALICE" matches " Alice" after trimming because user names ignore case. "Admin" fails
        /// against "admin" because roles keep case. An empty role must not match the empty list
        /// entry.
        /// </summary>
        [Theory]
        [InlineData("Named", "ALICE", true)]
        [InlineData("Named", "carol", false)]
        [InlineData("Admin", "editor", true)]
        [InlineData("Admin", "Admin", false)]
        [InlineData("Admin", "", false)]
        public void UsersIgnoreCaseRolesKeepItListsAreTrimmed(string action, string nameOrRole, bool authorized)
        {
            var context = action == "Named" ? Authorize(action, nameOrRole, "x") : Authorize(action, "ann", nameOrRole);

            Assert.Equal(authorized, context.IsAuthorized);
        }

        [Fact]
        public void ExceptionOfTypeOrSubclassIsHandledOtherIsLeftAlone()
        {
            var handled = Handle("Fails", new ObjectDisposedException("x"));
            Assert.Equal("Error", Assert.IsType<ViewResult>(handled.Result).ViewName);
            Assert.True(handled.ExceptionHandled);

            // The context starts as handled to show that this redirecting filter sets it back to
            // false.
            var redirect = new ExceptionContext(Controller, new Exception()) { ExceptionHandled = true };
            Filters("FailsToLogin").ExceptionFilters[0].OnException(redirect);
            var result = Assert.IsType<RedirectToActionResult>(redirect.Result);
            Assert.Equal("LoginController", result.ControllerName);
            Assert.Equal("Retry", result.ActionName);
            Assert.False(redirect.ExceptionHandled);

            // A non-matching exception type gets neither a result nor a handled flag.
            var other = Handle("Fails", new ArgumentException());
            Assert.Null(other.Result);
            Assert.False(other.ExceptionHandled);

            var error = Assert.Throws<Exception>(() => Handle("FailsUnrouted", new Exception()));
            Assert.Equal(Resources.ArgumentMissingException, error.Message);
        }

        [Fact]
        public void ActionAndResultFilterHooksGetTheirContexts()
        {
            var filters = Filters("Members");
            var action = (RecordingActionFilter)filters.ActionFilters[0];
            var result = (RecordingResultFilter)filters.ResultFilters[0];
            var executing = new ActionExecutingContext(Controller);
            var executed = new ActionExecutedContext(Controller, false, null);
            var view = new ViewResult("Home");

            action.OnActionExecuting(executing);
            action.OnActionExecuted(executed);
            result.OnResultExecuting(new ResultExecutingContext(Controller, view));
            result.OnResultExecuted(new ResultExecutedContext(Controller, view, false, null));

            Assert.Same(executing, action.Before);
            Assert.Same(executed, action.After);
            Assert.Same(view, result.Before.Result);
            Assert.Same(view, result.After.Result);
        }

        [Fact]
        public void SettersRejectWrongTypesAndEmptyActionName()
        {
            var filter = new ExceptionFilterAttribute();

            // Each setter rejects a type of the wrong kind with a message naming that type. An
            // empty ActionName is rejected with a plain Exception.
            Assert.Contains("System.String", Assert.Throws<ArgumentException>(() => filter.ControllerType = typeof(string)).Message);
            Assert.Contains("System.String", Assert.Throws<ArgumentException>(() => filter.ExceptionType = typeof(string)).Message);
            Assert.Throws<Exception>(() => filter.ActionName = "");
        }
    }
}
