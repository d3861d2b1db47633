namespace Solvenor.MVCwin.Actions.itf
{
    /// <summary>
    /// What an action or a filter chose to happen next; the type of every filter context's Result.
    /// </summary>
    public interface IActionResult
    {
    }
}
