namespace Solvenor.MVCwin.Controller.itf
{
    /// <summary>
    /// Implemented by the application's controllers; the type of every filter context's Controller
    /// and of FilterAttribute.ControllerType.
    /// </summary>
    public interface IController
    {
    }
}
