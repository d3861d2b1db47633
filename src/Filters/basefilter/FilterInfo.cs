/*
 * Groups the filters found on an action into four lists, one per kind.
 */
using Solvenor.MVCwin.Filters.itf;
using System.Collections.Generic;

namespace Solvenor.MVCwin.Filters.basefilter
{
    public class FilterInfo
    {
        #region Private fields
        /// <summary>
        /// Each list starts empty, but GetFilters replaces any list that has no matching attribute
        /// with null.
        /// </summary>
        private IList<IActionFilter> _actionFilters = new List<IActionFilter>();
        private IList<IAuthorizationFilter> _authorizationFilters = new List<IAuthorizationFilter>();
        private IList<IExceptionFilter> _exceptionFilters = new List<IExceptionFilter>();
        private IList<IResultFilter> _resultFilters = new List<IResultFilter>();
        #endregion

        public IList<IActionFilter> ActionFilters
        {
            get { return _actionFilters; }
            // The internal setters mean only code in this assembly can swap a whole list.
            internal set { _actionFilters = value; }
        }

        public IList<IAuthorizationFilter> AuthorizationFilters
        {
            get { return _authorizationFilters; }
            internal set { _authorizationFilters = value; }
        }

        public IList<IExceptionFilter> ExceptionFilters
        {
            get { return _exceptionFilters; }
            internal set { _exceptionFilters = value; }
        }

        public IList<IResultFilter> ResultFilters
        {
            get { return _resultFilters; }
            internal set { _resultFilters = value; }
        }
    }
}
