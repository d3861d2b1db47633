/*
 * Catches exceptions whose type matches ExceptionType and answers them with a redirect or a view,
 * then passes on its own ExceptionHandled value. Exceptions that do not match leave the context
 * untouched.
 */
using Solvenor.MVCwin.Actions.impl;
using Solvenor.MVCwin.Filters.basefilter;
using Solvenor.MVCwin.Filters.context;
using Solvenor.MVCwin.Filters.itf;
using System;

namespace Solvenor.MVCwin.Filters.impl
{
    public class ExceptionFilterAttribute : FilterAttribute, IExceptionFilter
    {
        /// <summary>
        /// Defaults to Exception, so with nothing configured every exception matches.
        /// </summary>
        private Type exceptionType = typeof(Exception);
        /// <summary>
        /// Defaults to false, so a handled exception is still marked unhandled unless the attribute
        /// sets this.
        /// </summary>
        private bool exceptionHandled = false;

        #region Propriétés
        public bool ExceptionHandled
        {
            get { return exceptionHandled; }
            set { exceptionHandled = value; }
        }
        public Type ExceptionType
        {
            get { return exceptionType; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                // Only Exception or a type derived from it is accepted.
                if (!typeof(Exception).IsAssignableFrom(value))
                {
                    throw new ArgumentException(string.Format(Properties.Resources.IncorrectExceptionTypeException, value.FullName));
                }
                exceptionType = value;
            }
        }
        #endregion
        
        public virtual void OnException(ExceptionContext filterContext)
        {
            if (filterContext == null)
            {
                throw new ArgumentNullException(Properties.Resources.ArgumentNullException);
            }

            //****** IF CATCHABLE ERROR ******//
            Exception e = filterContext.Exception;
            // Subclasses match too: with ExceptionType set to ArgumentException, an
            // ArgumentNullException is handled but an InvalidOperationException is not.
            if (!this.ExceptionType.IsInstanceOfType(e))
            {
                return;
            }
            //Retour sur une page d'erreur
            else
            {
                var controllerAttribute = this.ControllerType;
                var viewAttribute = this.ViewName;
                // A controller redirect takes precedence over ViewName, and having neither throws
                // a new exception.
                if (controllerAttribute != null)
                {
                    filterContext.Result = new RedirectToActionResult(controllerAttribute.Name, this.ActionName);
                }
                else
                {
                    if (viewAttribute != null)
                    {
                        filterContext.Result = new ViewResult(viewAttribute);
                    }
                    else
                        throw new Exception(Properties.Resources.ArgumentMissingException);
                }
                // Reached only after Result has been set, because the missing-target path throws
                // first.
                filterContext.ExceptionHandled = this.ExceptionHandled;
            }
        }
    }
}
