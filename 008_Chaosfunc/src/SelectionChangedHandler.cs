using Bentley.DgnPlatformNET;
using Bentley.MstnPlatformNET;

namespace Chaosfunc
{
    /// <summary>
    /// Keeps Globals.IsSelectionSet up to date, so that DgnChangeHandler skips synchronization
    /// while elements are selected.
    /// </summary>
    internal static class SelectionChangedHandler
    {
        public static void SelectionChangedEvent(AddIn sender, AddIn.SelectionChangedEventArgs eventArgs)
        {
            Globals.IsSelectionSet = SelectionSetManager.NumSelected() > 0;
        }
    }
}
