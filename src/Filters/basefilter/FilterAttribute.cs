/*
 * Base attribute for every filter attribute, holding where to send the user when a filter takes
 * over: a controller type with an action name, or a view name. The setters for ActionName and
 * ControllerType check their input, so both always hold a usable value once set.
 */
using Solvenor.MVCwin.Controller.itf;
using Solvenor.MVCwin.Properties;
using Solvenor.MVCwin.Util;
using System;

namespace Solvenor.MVCwin.Filters.basefilter
{
    /// <summary>
    /// AllowMultiple is false, so a method or class carries at most one attribute of any given
    /// filter class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    public class FilterAttribute : Attribute
    {
        #region Variables privées
        /// <summary>
        /// Used together with ControllerType when a filter builds a redirect, so it always has a
        /// value even when never set.
        /// </summary>
        private string actionName = Constants.Execute;
        private string viewName = null;
        private Type controllerType;
        #endregion
        public FilterAttribute() { }
        
        #region Propriétés
        public string ActionName {
            get { return actionName; }
            set
            {
                // A null or empty name throws a plain Exception and leaves the current action name
                // in place.
                if (string.IsNullOrEmpty(value))
                    throw new Exception(Resources.ArgumentNullException);

                actionName = value;
            }
        }

        public Type ControllerType
        {
            get { return controllerType; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(Resources.ArgumentNullException);
                }

                // The type must implement IController; otherwise the error message includes the
                // type's full name.
                if (!typeof(IController).IsAssignableFrom(value))
                {
                    throw new ArgumentException(string.Format(Resources.IncorrectControllerTypeException, value.FullName));
                }

                controllerType = value;
            }
        }

        public string ViewName
        {
            get { return viewName; }
            set
            {
                // Not checked, and null is allowed; the filters read null as "no fallback view".
                viewName = value;
            }
        }
        #endregion
    }
}
