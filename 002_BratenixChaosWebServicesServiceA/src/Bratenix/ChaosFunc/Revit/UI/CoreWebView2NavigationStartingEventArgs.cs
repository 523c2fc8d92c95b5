/*
 * Defines an event-argument type that carries no data and has only a parameterless constructor.
 */
namespace Bratenix.ChaosFunc.Revit.UI
{
    internal class CoreWebView2NavigationStartingEventArgs
    {

        public CoreWebView2NavigationStartingEventArgs()
        {
        }
    }
}
