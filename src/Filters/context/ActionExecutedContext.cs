/*
 * Describes the state after an action has run: whether it was cancelled, any exception it threw,
 * whether a filter handled that exception, and an optional result.
 */
using Solvenor.MVCwin.Actions.itf;
using Solvenor.MVCwin.Controller.itf;
using System;

namespace Solvenor.MVCwin.Filters.context
{
    public class ActionExecutedContext : FilterContext
    {
        #region Constructeur

        public ActionExecutedContext(IController controller, bool cancelled, Exception exception)
             : base(controller)
        {
            this.Cancelled = cancelled;
            this.Exception = exception;
        }
        #endregion

        #region Propriétés
         public virtual bool Cancelled { get; set; }

         public virtual Exception Exception { get; set; }
        
         /// <summary>
         /// Not set by the constructor, so it starts false.
         /// </summary>
         public bool ExceptionHandled { get; set; }

         /// <summary>
         /// Starts null; nothing here fills it.
         /// </summary>
         public IActionResult Result { get; set; }
        #endregion
    }
}
