using System.Windows.Forms;

using Bentley.DgnPlatformNET;
using Bentley.GeometryNET;
using Bentley.DgnPlatformNET.Elements;
using Bentley.ECObjects.Instance;
using Bentley.DgnPlatformNET.DgnEC;

using MSCommon64;
using System.Diagnostics;

namespace Chaosfunc
	{
	public partial class DeleteComponentForm : Bentley.MstnPlatformNET.WinForms.Adapter
		{
		#region Private Fields

		// Communication with UserInterface objects
		private string KeyCheckDeleteInModel { get { return "DeleteInModel"; } }
		private string KeyCheckDeleteInChaos { get { return "DeleteInChaos"; } }

		private UserSettingsManager mgr = null;
		#endregion Private Fields

		#region Public Constructors

		/// <summary>
		/// Both boxes default to checked; stored user settings, when present, override these
		/// defaults.
		/// </summary>
		public DeleteComponentForm()
			{
			this.InitializeComponent();
			mgr = new UserSettingsManager("DeleteComponent");
			CheckBox_DeleteInModel.Checked = true;
			CheckBox_DeleteInChaos.Checked = true;
			SynchDialogFromSettings(mgr);
			}
		#endregion Public Constructors

		#region Public Methods

		/// <summary>
		/// Snapshot of the check boxes at call time; later changes in the dialog do not affect the
		/// returned object.
		/// </summary>
		public DeleteToolSettings GetToolSettings()
			{
			DeleteToolSettings dts = new DeleteToolSettings() 
				{ DeleteInModel = CheckBox_DeleteInModel.Checked
				, DeleteInChaos = CheckBox_DeleteInChaos.Checked
				};

			return dts;
			}
		/// <summary>
		/// Called after a successfull edit of an element.
		/// </summary>
		public void SaveSettings()
			{
			if (mgr != null)
				{
				// The dialog is copied into the manager before Save so the current check states
				// are what gets persisted.
				SynchSettingsFromDialog(mgr);
				mgr.Save();
				}
			}
		#endregion Public Methods

		#region Private Methods

		/// <summary>
		/// Synchronizes the settings in the given manager with all of the controls on the dialog.
		/// </summary>
		private void SynchDialogFromSettings(UserSettingsManager mgr)
			{
			if (mgr != null)
				{
				UserInterface ui = mgr.UI;
				Debug.Assert(ui != null, "SynchDialogFromSettings UI is null");

				// The keys and the "Delete" group must match those used in
				// SynchSettingsFromDialog, or saved values are never read back.
				ui.SynchCheckBoxFromSettings(KeyCheckDeleteInModel,     CheckBox_DeleteInModel, "Delete");
				ui.SynchCheckBoxFromSettings(KeyCheckDeleteInChaos,     CheckBox_DeleteInChaos, "Delete");
				}
			}

		/// <summary>
		/// Synchronizes the settings manager with all of the values given on the controls.
		/// </summary>
		private void SynchSettingsFromDialog(UserSettingsManager mgr)
			{
			if (mgr != null)
				{
				UserInterface ui = mgr.UI;
				Debug.Assert(ui != null, "SynchDialogFromSettings UI is null");

				ui.SynchSettingsFromCheckBox(KeyCheckDeleteInModel,   CheckBox_DeleteInModel, "Delete");
				ui.SynchSettingsFromCheckBox(KeyCheckDeleteInChaos,   CheckBox_DeleteInChaos, "Delete");
				}
			}

		#endregion Private Methods
		}
	}
