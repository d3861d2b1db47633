/*
 * Holds the outcome of an authorization check and the result to use when access is refused.
 */
using Solvenor.MVCwin.Actions.itf;
using Solvenor.MVCwin.Controller.itf;

namespace Solvenor.MVCwin.Filters.context
{
    public class AuthorizationContext : FilterContext
    {
        /// <summary>
        /// Leaves Controller null.
        /// </summary>
        public AuthorizationContext() { }
        public AuthorizationContext(IController controller) : base(controller) { }
        public bool IsAuthenticated
        {
            get { return isAuthenticated; }
            // Setting this also sets IsAuthorized to the same value, so IsAuthorized must be
            // assigned after it to take a different value.
            set
            {
                isAuthenticated = value;
                IsAuthorized = value;
            }
        }
        public bool IsAuthorized
        {
            get { return isAuthorized; }
            set { isAuthorized = value; }
        }
        public IActionResult Result { get; set; } 
   
        /// <summary>
        /// Both flags start false, so a context nobody has checked counts as refused.
        /// </summary>
        private bool isAuthenticated = false;
        private bool isAuthorized = false;
        
    }
}
