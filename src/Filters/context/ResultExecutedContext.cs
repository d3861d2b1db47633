/*
 * Describes the state after a result has run: the result itself, whether it was canceled, and any
 * exception it raised.
 */
using Solvenor.MVCwin.Actions.itf;
using Solvenor.MVCwin.Controller.itf;
using System;

namespace Solvenor.MVCwin.Filters.context
{
    public class ResultExecutedContext : FilterContext
    {
        #region Constructeurs

        public ResultExecutedContext(IController controller, IActionResult result, bool canceled, Exception exception)
            : base(controller)
        {
            // The base constructor has already set Controller before a null result throws here.
            if (result == null)
                throw new ArgumentNullException(Properties.Resources.ArgumentNullException);

            this.Result = result;
            this.Canceled = canceled;
            this.Exception = exception;
        }

        #endregion

        #region Propriétés
        public virtual bool Canceled { get; set; }

        public virtual Exception Exception { get; set; }
   
        /// <summary>
        /// Not set by the constructor, so it starts false.
        /// </summary>
        public bool ExceptionHandled { get; set; }

        public virtual IActionResult Result { get; set; }
#endregion
    }
}
