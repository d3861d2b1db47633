using System.Security.Principal;

namespace Solvenor.MVCwin.Util
{
    /// <summary>
    /// Values shared by the filters and the application.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Name of the default action, used when a filter's ActionName is not set.
        /// </summary>
        public const string Execute = "Execute";

        /// <summary>
        /// The logged-in user, set by the application at log-in; null while nobody is logged in.
        /// </summary>
        public static IPrincipal CurrentUser { get; set; }
    }
}
