/*
 * Reacts to element change events from the host and keeps the Chaos component data in step with
 * the drawing. Every event is logged at debug level. While a selection set is active, events are
 * otherwise ignored. Modifications of a dimension leader whose dependants include a ChaosInfo note
 * go to HandleModifyEvent, which writes the leader's first point as the component position through
 * ChaosFuncHelper.UpdateComponentXY. Deletions of elements carrying ChaosInfo go to
 * HandleDeleteEvent, which removes the component through ChaosFuncHelper.DeleteComponent. Each
 * outcome is reported through DgnHelper.ShowMessage.
 */
using System;

namespace Chaosfunc
{
    using Bentley.DgnPlatformNET;
    using Bentley.DgnPlatformNET.Elements;
    using Bentley.MstnPlatformNET;
    using MSCommon64;
    using Bentley.GeometryNET;

    internal class DgnChangeHandler
    {
        public DgnChangeHandler()
        { }

        public static void ElementChangeHandler(Bentley.MstnPlatformNET.AddIn sender, Bentley.MstnPlatformNET.AddIn.ElementChangedEventArgs eventArgs)
        {
            Element deletedElement = null;

            DgnHelper.ShowMessage(OutputMessagePriority.Debug, "Event: function name: " + eventArgs.Info.FunctionName.ToString()
                + ", event type: " + eventArgs.Change.ToString(), "");
            // The check comes after the debug log, so ignored events are still logged. While a
            // selection set is active, nothing is synchronized and only a balloon warning is
            // shown.
            if (Globals.IsSelectionSet)
            {
                DgnHelper.ShowMessage(OutputMessagePriority.Warning, "Chaosoperationer utförs inte när ett selection set är aktivt.", "", OutputMessageAlert.Balloon);
                return;
            }
            // Change kinds other than Modification and Delete fall through the switch without any
            // action.
            switch (eventArgs.Change)
            {
                case Bentley.MstnPlatformNET.AddIn.ChangeTrackKind.Modification:
                    NoteCellHeaderElement noteElement;
                    // Only a dimension with a ChaosInfo Note among its dependants passes this
                    // check. Edits to the note itself, whose element type is not Dimension, are
                    // therefore not synchronized here.
                    if (DgnChaosHelper.TryGetNoteFromLeaderElement(eventArgs.NewElement, out noteElement))
                    {
                        HandleModifyEvent(eventArgs, noteElement);
                    }
                    break;

                case Bentley.MstnPlatformNET.AddIn.ChangeTrackKind.Delete:
                    // The element is read as it was before the change, through OldElementRef.
                    deletedElement = Element.GetFromElementRef(eventArgs.OldElementRef);
                    if (deletedElement.HasItemTypeAttached("ChaosInfo"))
                    {
                        // HandleDeleteEvent also requires the type name Note, so deleting a
                        // ChaosInfo element of any other type ends there without action.
                        HandleDeleteEvent(eventArgs);
                    }
                    break;
            }
        }
        /// <summary>
        /// The component identity comes from the note's ChaosInfo, while the new position comes
        /// from the modified dimension itself.
        /// </summary>
        private static void HandleModifyEvent(Bentley.MstnPlatformNET.AddIn.ElementChangedEventArgs eventArgs, Element noteElement)
        {
            DgnHelper.ShowMessage(OutputMessagePriority.Debug,"Modify " + eventArgs.NewElement.TypeName + ": Handeling Chaos synchronization", "");

            Element dimensionElement = eventArgs.NewElement;
            Element oldDimensionElement = Element.GetFromElementRef(eventArgs.OldElementRef);

            ChaosInfo chaosInfo = ItemTypesHelper.GetChaosInfoFromElement(noteElement);
            if (chaosInfo != null)
            {
                DPoint3d dp = new DPoint3d();
                // Point index 0 of the leader is taken as the component location, the same point
                // TryGetComponentOrigin reads back. The cast relies on the caller having matched a
                // dimension.
                if ((dimensionElement as DimensionElement).ExtractPoint(ref dp, 0) == BentleyStatus.Success)
                {
                    dp = dp.FromUor();
                    // A null result from UpdateComponentXY is treated as failure and shown in a
                    // balloon. Any other result counts as success.
                    if (ChaosFuncHelper.UpdateComponentXY(chaosInfo.ObjectId, chaosInfo.ComponentId, dp) != null)
                    {
                        DgnHelper.ShowMessage(OutputMessagePriority.Info, "Komponenten uppdaterad...", "");
                    }
                    else
                        DgnHelper.ShowMessage(OutputMessagePriority.Error, "Kunde inte uppdatera positionen i databasen", "", OutputMessageAlert.Balloon);
                }
            }
        }

        private static void HandleDeleteEvent(Bentley.MstnPlatformNET.AddIn.ElementChangedEventArgs eventArgs)
        {
            var deletedElement = Element.GetFromElementRef(eventArgs.OldElementRef);

            DgnHelper.ShowMessage(OutputMessagePriority.Debug,
                "Delete element " + deletedElement.TypeName + ": Handeling Chaos synchronization", "");

            ChaosInfo chaosInfo = ItemTypesHelper.GetChaosInfoFromElement(deletedElement);
            if (chaosInfo != null && deletedElement.TypeName.Equals("Note"))
            {
                // A true result gives an info message. False gives an error balloon that names the
                // component.
                if (ChaosFuncHelper.DeleteComponent(chaosInfo.ObjectId, chaosInfo.ComponentId))
                    DgnHelper.ShowMessage(OutputMessagePriority.Info, "Komponenten " + chaosInfo.ComponentName + " raderad i Chaos", "");
                else
                    DgnHelper.ShowMessage(OutputMessagePriority.Error, "Kunde inte radera komponenten " + chaosInfo.ComponentName + " i databasen", "", OutputMessageAlert.Balloon);
            }
        }
    }
}
