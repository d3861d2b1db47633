/*
 * Checks whether the current user may run an action. Users and Roles are comma-separated lists,
 * split once when each is set, and an empty list applies no restriction. AuthorizeCore records the
 * outcome on the context, and OnAuthorization turns a refusal into a redirect result or a view
 * result.
 */
using System;
using System.Linq;
using Solvenor.MVCwin.Actions.impl;
using Solvenor.MVCwin.Filters.basefilter;
using Solvenor.MVCwin.Filters.context;
using Solvenor.MVCwin.Filters.itf;
using Solvenor.MVCwin.Util;

namespace Solvenor.MVCwin.Filters.impl
{
    public class AuthorizationFilterAttribute : FilterAttribute, IAuthorizationFilter
    {
        private string _roles;
        public string Roles
        {
            // Returns an empty string when never set, though the split array is what the check
            // uses.
            get { return _roles ?? string.Empty; }
            set
            {
                _roles = value;
                // Re-splitting on every set keeps the array in step with the string; setting null
                // empties the array.
                _rolesSplit = SplitString(value);
            }
        }

        private string _users;
        public string Users
        {
            get { return _users ?? string.Empty; }
            set
            {
                _users = value;
                _usersSplit = SplitString(value);
            }
        }

        /// <summary>
        /// Empty arrays by default, so with neither list set any authenticated user passes.
        /// </summary>
        private string[] _rolesSplit = new string[0];
        private string[] _usersSplit = new string[0];

        protected virtual bool AuthorizeCore(AuthorizationContext filterContext)
        {
            if (filterContext == null)
            {
                throw new ArgumentNullException(Properties.Resources.ArgumentNullException);
            }

            // A null user or an identity that is not authenticated is refused straight away.
            var user = Constants.CurrentUser;

            //****** TEST FAILED CONNECTION ******//
            if (user == null || !user.Identity.IsAuthenticated)
            {
                // This also clears IsAuthorized through the IsAuthenticated setter.
                filterContext.IsAuthenticated = false;
                return false;
            }

            // The order matters: the setter just copied true into IsAuthorized, so the next line
            // resets it until every check has passed.
            filterContext.IsAuthenticated = true;
            filterContext.IsAuthorized = false;

            //****** TEST USER ******//
            if (_usersSplit.Length > 0 && !_usersSplit.Contains(user.Identity.Name, StringComparer.OrdinalIgnoreCase))
                return false;
            //****** TEST USER's ROLE ******//
            if (_rolesSplit.Length > 0 && !_rolesSplit.Contains((user.Identity as CustomIdentity).Role))
                return false;

            // Reaching here means the name matched Users ignoring case and the role matched Roles
            // exactly, each check skipped when its list is empty.
            filterContext.IsAuthorized = true;
            return true;
        }

        /// <summary>
        /// Si la string est soit inexistante soit vide, ne renvoie pas de résultat
        /// Sinon si la string contient une virgule, renvoie un array des différents éléments de la chaîne non vides, trimmed
        /// </summary>
        /// <param name="original">The base string.</param>
        /// <returns></returns>
        internal static string[] SplitString(string original)
        {
            // Null or empty input yields an empty array, which means no restriction.
            if (string.IsNullOrEmpty(original))
            {
                return new string[0];
            }

            // Example: " admin, ,Guest " splits into three pieces, trims them and drops the empty
            // one, giving ["admin", "Guest"].
            var split = from piece in original.Split(',')
                        let trimmed = piece.Trim()
                        where !string.IsNullOrEmpty(trimmed)
                        select trimmed;

            return split.ToArray();
        }

        /// <summary>
        /// On success Result is cleared to null; on refusal a redirect is built first from
        /// ControllerType, then a view from ViewName, and if neither is set it throws.
        /// </summary>
        public virtual void OnAuthorization(AuthorizationContext filterContext)
        {
            if (filterContext == null)
                throw new ArgumentNullException(Properties.Resources.ArgumentNullException);
            //****** TEST USER ******//
            if (AuthorizeCore(filterContext))
                filterContext.Result = null;
            else
            {
                var controllerAttribute = this.ControllerType;
                var viewAttribute = this.ViewName;
                //****** REDIRECT TO LOGIN ******//
                if (controllerAttribute != null)
                {
                    // Redirects to the controller type's short Name with ActionName, which falls
                    // back to its default when it was never set.
                    filterContext.Result = new RedirectToActionResult(controllerAttribute.Name, this.ActionName);
                }
                //****** VIEW FOR FAILED USER PERMISSION ******//
                else
                {
                    if (viewAttribute != null)
                    {
                        filterContext.Result = new ViewResult(viewAttribute);
                    }
                    else
                        throw new Exception(Properties.Resources.ArgumentMissingException);
                }
                

            }
        }
    }
}
