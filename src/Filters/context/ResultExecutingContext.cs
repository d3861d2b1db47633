/*
 * Context handed to filters before a result runs; it carries the result, which is never null at
 * construction, and a cancel flag.
 */
using Solvenor.MVCwin.Actions.itf;
using Solvenor.MVCwin.Controller.itf;
using System;

namespace Solvenor.MVCwin.Filters.context
{
    public class ResultExecutingContext : FilterContext
    {
        #region Constructeurs

        public ResultExecutingContext(IController controller, IActionResult actionResult)
            : base(controller)
        {
            if (actionResult == null)
                throw new ArgumentNullException(Properties.Resources.ArgumentNullException);
            this.Result = actionResult; 
        }

        /// <summary>
        /// Chains to the two-argument constructor, so a null result is rejected here as well.
        /// </summary>
        public ResultExecutingContext(IController controller, IActionResult actionResult, bool cancel)
            : this(controller, actionResult)
        {
            this.Cancel = cancel; 
        }

        #endregion

        #region Propriétés
        /// <summary>
        /// Starts false when the two-argument constructor is used.
        /// </summary>
        public bool Cancel { get; set; }

        public virtual IActionResult Result { get; set; }

        #endregion
    }
}
