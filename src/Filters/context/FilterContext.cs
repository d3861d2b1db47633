/*
 * Common base of every filter context; it only carries the controller. The parameterless
 * constructor leaves Controller null.
 */
using Solvenor.MVCwin.Actions.itf;
using Solvenor.MVCwin.Controller.itf;
using System.Security.Principal;

namespace Solvenor.MVCwin.Filters.context
{
    public class FilterContext
    {
        public FilterContext() { }

        public FilterContext(IController controller) { this.Controller = controller; }

        public IController Controller { get; set; }
    }
}
