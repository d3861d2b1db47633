using Solvenor.MVCwin.Actions.itf;

namespace Solvenor.MVCwin.Actions.impl
{
    /// <summary>
    /// Result asking the caller to show the named view.
    /// </summary>
    public class ViewResult : IActionResult
    {
        public ViewResult(string viewName)
        {
            this.ViewName = viewName;
        }

        #region Propriétés
        public string ViewName { get; }
        #endregion
    }
}
