using Solvenor.MVCwin.Actions.itf;

namespace Solvenor.MVCwin.Actions.impl
{
    /// <summary>
    /// Result asking the caller to run another controller's action.
    /// </summary>
    public class RedirectToActionResult : IActionResult
    {
        public RedirectToActionResult(string controllerName, string actionName)
        {
            this.ControllerName = controllerName;
            this.ActionName = actionName;
        }

        #region Propriétés
        /// <summary>
        /// Simple name of the controller type to redirect to.
        /// </summary>
        public string ControllerName { get; }

        public string ActionName { get; }
        #endregion
    }
}
