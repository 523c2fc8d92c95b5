using MSCommon64;
using System.Windows.Forms;
using Bentley.DgnPlatformNET;
using Bentley.DgnPlatformNET.DgnEC;
using Bentley.DgnPlatformNET.Elements;
using Bentley.GeometryNET;

namespace Chaosfunc
{
    /// <summary>
    /// Locate-and-modify tool that opens the component editor for a picked label; the editor form
    /// is kept in a static field so it outlives the tool instance.
    /// </summary>
    class EditComponentTool : DgnElementSetTool
    {
        // When a form is open we don't want multiple instances of the same form
        private static PlaceComponentForm editForm = null;

        // If this tool is restarted keep the editform
        private static bool isRestart = false;

        /// <summary>
        /// Private so instances are only created through InstallNewInstance.
        /// </summary>
        private EditComponentTool(): base()
        {
        }

        protected override string GetToolName()
        {
            return "Redigera Komponent";
        }

        // Return whether to modify the original element or a copy
        // This method is called at the start of the modify process. The returned value determines
        // whether the tool modifies the element or modifies a copy of the element.
        protected override bool IsModifyOriginal()
        {
            return true;
        }
        protected override bool NeedAcceptPoint()
        {
            return true;
        }
        protected override bool WantDynamics()
        {
            return false;
        }

        /*Exit the tool*/
        protected override void ExitTool()
        {
            base.ExitTool();
        }

        /*setup the class with the new prompt for the next action to perform.*/
        protected override void SetupAndPromptForNextAction()
        {
            SetupForLocate();
        }

        public static void InstallNewInstance()
        {
            EditComponentTool tool = new EditComponentTool();
            tool.InstallTool();
        }

        /// <summary>
        /// With an empty agenda the user must identify an element; once one is picked, the next
        /// data point only accepts it.
        /// </summary>
        protected void SetupForLocate()
        {
            string locatePrompt = string.Empty;
            bool mustLocate = true;

            if (ElementAgenda.GetCount() < 1)
            {
                locatePrompt = "Identifiera texten i en Chaoskomponent";
                mustLocate = true;
            }
            else
            {
                locatePrompt = "Acceptera komponenten...";
                mustLocate = false;
            }

            //set the appropriate cursor type (locate vs. identify)
            Bentley.DgnPlatformNET.AccuSnap.SnapEnabled = !mustLocate;
            SetLocateCursor(mustLocate);
            NotificationManager.OutputPrompt(locatePrompt);
        }

        /// <summary>
        /// Only elements carrying the ChaosInfo item type can be picked; any other element is
        /// rejected with the given reason.
        /// </summary>
        protected override bool OnPostLocate(HitPath pPath, out string cantAcceptReason)
        {
            Element el = pPath.GetHeadElement();

            if (el.HasItemTypeAttached("ChaosInfo"))
            {
                cantAcceptReason = string.Empty;
                return true;
            }
            else
            {
                cantAcceptReason = "Endast texter tillhörande en Chaoskomponent är tillåtna";

                return false;
            }
        }

        protected override bool OnResetButton(DgnButtonEvent ev)
        {
            ExitTool();
            return true;
        }


        /// <summary>
        /// The hit path is not used here; the base class handles the locate and modify flow.
        /// </summary>
        protected override bool OnDataButton(DgnButtonEvent ev)
        {
            HitPath pPath = DoLocate(ev, true, 1);

            return base.OnDataButton(ev);
        }

        /// <summary>
        /// Opens the editor for the component instead of changing the element, so it always returns
        /// Error and the element is never rewritten.
        /// </summary>
        public override StatusInt OnElementModify(Element element)
        {
            ChaosInfo chaosInfo = element.GetChaosInfoFromElement();

            // Both IDs must be positive, otherwise the element cannot be tied to a component.
            if (chaosInfo != null && chaosInfo.ObjectId> 0 && chaosInfo.ComponentId > 0)
            {
                DgnHelper.ShowMessage(OutputMessagePriority.Debug, "Element har ID: " + chaosInfo.ObjectId.ToString() + " " + chaosInfo.ComponentId.ToString());

                // Closes any open editor with this title first, so only one editor window exists
                // at a time.
                Form alreadyopen = Globals.CheckOpened("Redigera Komponenter");
                if (alreadyopen != null)
                {
                    alreadyopen.Close();
                }

                editForm = new PlaceComponentForm(chaosInfo, element.ElementId);

                editForm.Show();
            }
            else
            {
                DgnHelper.ShowMessage(OutputMessagePriority.Error, "Kunde inte hämta ChaosInfo från elementet");
            }

            // Returning Error on purpose keeps the platform from writing the element back.
            return StatusInt.Error;
        }

        /// <summary>
        /// The restart flag tells OnCleanup, which runs for this instance, to leave the open editor
        /// in place for the new instance.
        /// </summary>
        protected override void OnRestartTool()
        {
            
            isRestart = true;

            //create a new instance of the tool and install it
            InstallNewInstance();
        }

        /// <summary>
        /// A normal exit closes the editor, while a restart keeps it; the flag is reset either way
        /// so the next exit closes it again.
        /// </summary>
        protected override void OnCleanup()
        {
            if (!isRestart)
            {
                editForm?.Close();
                editForm = null;
            }

            isRestart = false;

            base.OnCleanup();
        }

        protected override bool OnInstall()
        {
            // Elements come only from a pick, never from a selection set or fence.
            SetElementSource(ElementSource.Pick);
            return true;
        }
    }
}
