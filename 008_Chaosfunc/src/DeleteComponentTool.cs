/*
 * Runs an interactive MicroStation tool that deletes Chaos components, either from a picked
 * element or from the current selection set. Locate accepts only elements that carry the ChaosInfo
 * item type. Each data button reads the current settings from the tool-settings form before the
 * base handler processes the agenda. For each element, OnElementModify reads its ChaosInfo and,
 * depending on those settings, deletes the component in Chaos, removes the element's graphics, or
 * both. Reset and restart install a fresh instance, while cleanup saves the form's settings and
 * detaches the form.
 */
using Bentley.DgnPlatformNET;
using Bentley.DgnPlatformNET.Elements;
using MSCommon64;
using System.Diagnostics;

namespace Chaosfunc
{
	internal class DeleteComponentTool : DgnElementSetTool
	{
		/// <summary>
		/// Read from the form on every data button, so the values in force at that click decide
		/// what OnElementModify deletes.
		/// </summary>
		private DeleteToolSettings toolSettings;
		private ChaosInfo chaosInfo = null;

		private DeleteComponentForm deleteComponentForm = null;

		/// <summary>
		/// Gates graphics removal in OnElementModify, where it is set again for every element.
		/// </summary>
		private bool isChaosDeleteOk = true;

		/// <summary>
		/// Private, so instances come only from InstallNewInstance.
		/// </summary>
		private DeleteComponentTool()
		{
		}

		protected override string GetToolName()
		{
			return "Radera komponent";
		}

		protected override bool IsModifyOriginal()
		{
			return true;
		}

		protected override bool NeedAcceptPoint()
		{
			// An accept click is only requested when nothing is selected.
			return SelectionSetManager.NumSelected() == 0;
		}

		protected override bool WantDynamics()
		{
			return false;
		}

		protected override UsesSelection AllowSelection()
		{
			return UsesSelection.None;
		}

		protected override bool DoGroups()
		{
			return true;
		}

		protected override bool NeedPointForSelection()
		{
			return true;
		}

		protected override void SetupAndPromptForNextAction()
		{
			SetupForLocate();
		}

		protected void SetupForLocate()
		{
			string message = string.Empty;
			bool mustLocate = true;

			// An empty agenda means the tool is still locating, unless a selection set is waiting
			// to be accepted.
			if (ElementAgenda.GetCount() < 1)
			{
				// Locate
				if (SelectionSetManager.NumSelected() != 0)
				{
					message = "Acceptera valda element...";
					mustLocate = false;
				}
				else
				{
					message = "Identifiera en komponent...";
					mustLocate = true;
				}
			}
			else
			{
				// Accept
				message = "Acceptera komponenten...";
				mustLocate = false;
			}
			// AccuSnap is turned on only in the accept stage and off while identifying.
			AccuSnap.SnapEnabled = !mustLocate;
			SetLocateCursor(mustLocate);

			NotificationManager.OutputPrompt(message);
		}

		protected override bool OnPostLocate(HitPath hitPath, out string cantAcceptReason)
		{
			var element = hitPath.GetHeadElement();

			// Only the head element of the hit path is checked, so a hit on a nested element is
			// judged by its outer element.
			if (element.HasItemTypeAttached("ChaosInfo"))
			{
				cantAcceptReason = string.Empty;
				return true;
			}
			else
			{
				cantAcceptReason = "Endast linjer tillhörande en Chaoskomponent är tillåtna";
				return false;
			}
		}

		protected override bool OnResetButton(DgnButtonEvent ev)
		{
			Debug.Print("OnResetButton");

			// Reset drops the current agenda by replacing this tool with a new instance.
			InstallNewInstance();
			return true;
		}

		protected override bool OnDataButton(DgnButtonEvent ev)
		{
			Debug.Print("OnDataButton");
			// The located path is only logged here; the base handler does the actual agenda
			// handling.
			HitPath hitPath = DoLocate(ev, true, 1);
			if (hitPath != null)
			{
				Debug.Print("  On Element");
			}
			else
			{
				Debug.Print("  Missed Element");
			}

			// The form exists from OnPostInstall onward, so this call depends on the tool having
			// been installed first.
			toolSettings = deleteComponentForm.GetToolSettings();

			SetupForLocate();

			return base.OnDataButton(ev);
		}

		public override StatusInt OnElementModify(Element element)
		{
			System.Diagnostics.Debug.Print("OnElementModify");
			chaosInfo = ItemTypesHelper.GetChaosInfoFromElement(element);
			isChaosDeleteOk = true;
			// Only runs when the element has component info and the user chose register deletion;
			// otherwise isChaosDeleteOk stays true.
			if (chaosInfo != null && toolSettings.DeleteInChaos)
			{
				isChaosDeleteOk = ChaosFuncHelper.DeleteComponent(chaosInfo.ObjectId, chaosInfo.ComponentId);
				if (isChaosDeleteOk)
				{
					DgnHelper.ShowMessage(OutputMessagePriority.Info, "Komponenten " + chaosInfo.ComponentName + " raderad i Chaos", "", OutputMessageAlert.None);
				}
				else
				{
					DgnHelper.ShowMessage(OutputMessagePriority.Error, "Kunde inte radera komponenten " + chaosInfo.ComponentName + " i Chaos", "", OutputMessageAlert.None);
				}
			}
			// A failed register delete keeps only this element's graphics.
			if (isChaosDeleteOk && toolSettings.DeleteInModel)
			{
				DgnChaosHelper.DeleteNoteElement(element);
			}

			// Error is returned on every path, whatever was deleted above.
			return StatusInt.Error;
		}

		protected override StatusInt ProcessAgenda(DgnButtonEvent ev)
		{
			Debug.Print("ProcessAgenda: n=" + ElementAgenda.GetCount());

			return base.ProcessAgenda(ev);
		}

		protected override bool OnModifyComplete(DgnButtonEvent ev)
		{
			return base.OnModifyComplete(ev);
		}

		protected override void OnRestartTool()
		{
			Debug.Print("OnRestartTool");

			InstallNewInstance();
		}

		protected override void OnReinitialize()
		{
			Debug.Print("OnReinitialize");
			base.OnReinitialize();
		}

		protected override void OnCleanup()
		{
			Debug.Print("OnCleanup");
			// Settings are saved before the form is detached, and the field is cleared so a later
			// install builds a new form.
			deleteComponentForm.SaveSettings();
			deleteComponentForm.DetachFromMicroStation();
			deleteComponentForm = null;

			base.OnCleanup();
		}

		protected override void OnPostInstall()
		{
			Debug.Print("OnPostInstall");
			AccuSnap.SnapEnabled = true;
			AccuSnap.LocateEnabled = true;
			HiliteAgendaEntries(true);
			// The form is created only once per instance, even if OnPostInstall runs again.
			if (deleteComponentForm == null)
			{
				deleteComponentForm = new DeleteComponentForm();
				deleteComponentForm.AttachToToolSettings(Chaosfunc.Addin);
			}
			SetWantGraphicGroupLock(true);
			if (SelectionSetManager.NumSelected() != 0)
			{
				// skip the locate stage
				SetElementSource(ElementSource.SelectionSet);
			}
			else
			{
				SetElementSource(ElementSource.Pick);
			}
			base.OnPostInstall();
		}

		protected override bool OnInstall()
		{
			Debug.Print("OnInstall");
			// Each new instance starts out allowing graphics removal.
			isChaosDeleteOk = true;
			return true;
		}

		public static void InstallNewInstance()
		{
			Debug.Print("...");
			DeleteComponentTool deleteComponentTool = new DeleteComponentTool();
			// Every restart and reset goes through here, so each run starts with fresh fields.
			deleteComponentTool.InstallTool();
		}
	}
}
