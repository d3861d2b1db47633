/*
 * Context handed to filters before an action runs; Result starts null and is a slot a filter may
 * fill.
 */
using Solvenor.MVCwin.Actions.itf;
using Solvenor.MVCwin.Controller.itf;

namespace Solvenor.MVCwin.Filters.context
{
    public class ActionExecutingContext : FilterContext
    {
        public ActionExecutingContext(IController controller)
            : base(controller) { }

        public IActionResult Result { get; set; }
    }
}
