/*
 * Describes an exception raised during a controller call, passed to exception filters together
 * with a result slot and a handled flag.
 */
using System;
using Solvenor.MVCwin.Actions.itf;
using Solvenor.MVCwin.Controller.itf;

namespace Solvenor.MVCwin.Filters.context
{
    public class ExceptionContext : FilterContext
    {
        public ExceptionContext(IController controller, Exception exception)
            : base(controller)
        {
            // Both constructors reject a null exception, because the three-argument form runs this
            // one first.
            if (exception == null)
                throw new ArgumentNullException(Properties.Resources.ArgumentNullException);
            this.Exception = exception;
        }
        
        public ExceptionContext(IController controller, Exception exception, Type type)
            : this(controller, exception)
        {
            // Runs after the chained constructor has already stored Exception, so a null type
            // throws after that assignment.
            if (type == null)
                throw new ArgumentNullException(Properties.Resources.ArgumentNullException);

            this.Type = type;
        }

        public virtual Exception Exception { get; set; }
        
        public virtual bool ExceptionHandled { get; set; }

        public virtual IActionResult Result { get; set; }

        /// <summary>
        /// Stays null when the two-argument constructor is used.
        /// </summary>
        public virtual Type Type { get; set; }
    }
}
