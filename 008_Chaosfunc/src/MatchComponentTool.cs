using System.Linq;
using MSCommon64;
using Bentley.DgnPlatformNET;
using Bentley.DgnPlatformNET.Elements;
using Bratenix.Chaos.WebServices.Service.Api.Model.Component;

namespace Chaosfunc
{
    /// <summary>
    /// Locate tool that reads the component of a picked note from Chaos and loads its values into
    /// the open create form, or opens one with them. The matched values are meant for a new
    /// component, so the form is set to auto-numbering.
    /// </summary>
    class MatchComponentTool : DgnElementSetTool
    {
        /// <summary>
        /// Private so instances are only created through InstallNewInstance.
        /// </summary>
        private MatchComponentTool() : base()
        {
        }

        protected override string GetToolName()
        {
            return "Matcha Komponent";
        }

        protected override bool IsModifyOriginal()
        {
            return true;
        }

        // One click both picks and accepts the note.
        protected override bool NeedAcceptPoint()
        {
            return false;
        }

        protected override bool WantDynamics()
        {
            return false;
        }

        protected override void SetupAndPromptForNextAction()
        {
            Bentley.DgnPlatformNET.AccuSnap.SnapEnabled = false;
            SetLocateCursor(true);
            NotificationManager.OutputPrompt("Identifiera texten i en Chaoskomponent");
        }

        public static void InstallNewInstance()
        {
            MatchComponentTool tool = new MatchComponentTool();
            tool.InstallTool();
        }

        /// <summary>
        /// Only elements carrying the ChaosInfo item type can be picked.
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
        /// Loads the component into the create form instead of changing the element, so it always
        /// returns Error and the element is never rewritten.
        /// </summary>
        public override StatusInt OnElementModify(Element element)
        {
            ChaosInfo chaosInfo = ItemTypesHelper.GetChaosInfoFromElement(element);

            // Copy notes have no registry ids and cannot be matched.
            if (chaosInfo == null || chaosInfo.ObjectId <= 0 || chaosInfo.ComponentId <= 0)
            {
                DgnHelper.ShowMessage(OutputMessagePriority.Error, "Kunde inte hämta ChaosInfo från elementet");
                return StatusInt.Error;
            }

            IComponent component = ChaosFuncHelper.GetComponent(chaosInfo.ObjectId, chaosInfo.ComponentId)?.FirstOrDefault();
            if (component == null)
            {
                DgnHelper.ShowMessage(OutputMessagePriority.Error, "Kunde inte hämta komponenten " + chaosInfo.ComponentName + " från Chaos");
                return StatusInt.Error;
            }

            ComponentFormData data = new ComponentFormData(component);
            data.AutoNumber = true;
            data.Number = null;

            PlaceComponentForm form = Globals.CheckOpened(Globals.FORM_NAME_CREATE) as PlaceComponentForm;
            if (form == null)
            {
                form = new PlaceComponentForm();
                form.FormMode = ComponentFormMode.Create;
            }
            form.LoadComponentData(data);
            form.Show();

            DgnHelper.ShowMessage(OutputMessagePriority.Info, "Värden hämtade från komponenten " + component.Metadata.KomponentNamn);
            return StatusInt.Error;
        }

        protected override void OnRestartTool()
        {
            InstallNewInstance();
        }

        protected override bool OnInstall()
        {
            // Elements come only from a pick, never from a selection set or fence.
            SetElementSource(ElementSource.Pick);
            return true;
        }
    }
}
