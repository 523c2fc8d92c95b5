/*
 * Holds the plugin-wide constants: the item type library and property names, level, text and
 * dimension style names, and the Swedish window and button titles. It also holds static settings
 * that InitializeChaosFunc overwrites from MicroStation configuration variables. Those settings
 * are plain mutable statics shared by the whole program, so any code that reads them before
 * InitializeChaosFunc runs sees the defaults written here. Two string helpers turn blank text into
 * null or into an empty string, and CheckOpened finds an open window by its title.
 */
using System;

using MSCommon64;
using MSCommon64.Mapping;
using System.Globalization;
using System.Windows.Forms;

namespace Chaosfunc
	{
	public static class Globals
		{
		/// <summary>
		/// ItemTypesHelper uses these to find the item type that carries the Chaos data on an
		/// element. When it reads the data back, it matches the property names below against each
		/// property's display label.
		/// </summary>
		public const string ITEM_LIBRARY_NAME = "ChaosFunc";
		public const string ITEM_TYPE_NAME = "ChaosInfo";

		public const string ITEM_TYPE_PROPERTY_COMPONENT_NAME = "Komponentnamn";
		public const string ITEM_TYPE_PROPERTY_OBJECTID = "ObjektID";
		public const string ITEM_TYPE_PROPERTY_COMPONENTID = "KomponentID";
		public const string ITEM_TYPE_PROPERTY_JUSTIFICATION = "Justering";
		public const string ITEM_TYPE_PROPERTY_FORMAT = "Format";
		public const string ITEM_TYPE_PROPERTY_METADATA = "Metadata";

		public const string LEVEL_NAME_COMPONENT = "Komponent";
		/// <summary>
		/// Built by concatenation, so this evaluates to "Komponentkopia", the same text as
		/// TEXTSTYLE_NAME_COPY. Renaming LEVEL_NAME_COMPONENT also renames this level.
		/// </summary>
		public const string LEVEL_NAME_COMPONENT_COPY = LEVEL_NAME_COMPONENT + "kopia";

		public const string TEXTSTYLE_NAME = "Komponent";
		public const string TEXTSTYLE_NAME_COPY = "Komponentkopia";

		public const string DIMSTYLE_LEFT   = "Component_Left";
		public const string DIMSTYLE_CENTER = "Component_Center";
		public const string DIMSTYLE_RIGHT  = "Component_Right";

		/// <summary>
		/// The explicit values 0 and 1 keep each member's number fixed even if the members are
		/// reordered.
		/// </summary>
		public enum CreationTypeInfo
			{
			MainComponent = 0,
			SubComponent = 1
			}

		public const string FORM_NAME_CREATE = "Skapa Komponenter";
		public const string FORM_NAME_EDIT   = "Redigera Komponenter";
		public const string FORM_NAME_COPY   = "Skapa komponentkopia";
		public const string FORM_NAME_LOAD   = "Ladda Komponenter";
		public const string FORM_NAME_LIST   = "Lista Komponenter";
		public const string FORM_NAME_SYNCHRONIZE = "Synkronisera Komponenter";
		public const string FORM_NAME_FLAG_SETTINGS = "Flaginställningar";
		public const string FORM_NAME_METADATA      = "Välj Metadata";

		public const string CREATE_BUTTON_TEXT = "Skapa Komponent(er)";
		public const string EDIT_BUTTON_TEXT   = "Uppdatera";
		public const string COPY_BUTTON_TEXT   = "Skapa komponentkopia";

		// Operational settings
		public static string ChaosServerUrl = "https://chaos.example/";
		/// <summary>
		/// These defaults stay in force only while the matching configuration variable is absent.
		/// </summary>
		public static double DefaultNoteOffset = 10d;
		public static bool   ChaosReadOnly = false;
		public static bool ChaosEventHandling = false;
		public  static double CoordinateTolerance = 0.01;
		public static bool UseNamedGroups = false;

		public static bool IsSelectionSet = false;
		public static bool UseFastNotes = true;		// use fast dim. cells

		/// <summary>
		/// Each setting is read only if its variable is defined. A parse failure shows an error but
		/// does not keep the default, because TryParse writes straight into the field: a bad bool
		/// leaves false and a bad number leaves 0.
		/// </summary>
		internal static void InitializeChaosFunc()
			{
			// Ensure CHAOS_SERVER is defined
			if (!MSCommon64.DgnHelper.IsCfgVariableDefined("CHAOS_SERVER"))
				{
				// This is only a warning dialog. ChaosServerUrl keeps its default and
				// initialisation goes on with the other variables.
				MSCommon64.DgnHelper.ShowMessage(Bentley.DgnPlatformNET.OutputMessagePriority.Warning, "Variabeln CHAOS_SERVER måste vara definierad.", "", Bentley.DgnPlatformNET.OutputMessageAlert.Dialog);
				}
			else
				{
				ChaosServerUrl = MSCommon64.DgnHelper.GetCfgVariable("CHAOS_SERVER", false);
				}

			// Read only
			if (MSCommon64.DgnHelper.IsCfgVariableDefined("CHAOS_READ_ONLY"))
				{
				string sval = MSCommon64.DgnHelper.GetCfgVariable("CHAOS_READ_ONLY", false);
				// bool.TryParse accepts "true" or "false" in any letter case, with surrounding
				// spaces. A value such as "1" fails and sets ChaosReadOnly to false.
				if (!bool.TryParse(sval, out ChaosReadOnly))
					MSCommon64.DgnHelper.ShowMessage(Bentley.DgnPlatformNET.OutputMessagePriority.Error, "Kan inte tolka värdet för variabeln CHAOS_READ_ONLY", "", Bentley.DgnPlatformNET.OutputMessageAlert.None);
				}

			// Event handling
			if (MSCommon64.DgnHelper.IsCfgVariableDefined("CHAOS_EVENTHOOK"))
				{
				string sval = MSCommon64.DgnHelper.GetCfgVariable("CHAOS_EVENTHOOK", false);
				if (!bool.TryParse(sval, out ChaosEventHandling))
					MSCommon64.DgnHelper.ShowMessage(Bentley.DgnPlatformNET.OutputMessagePriority.Error, "Kan inte tolka värdet för variabeln CHAOS_EVENTHOOK", "", Bentley.DgnPlatformNET.OutputMessageAlert.None);
				}

			// Leader length
			if (MSCommon64.DgnHelper.IsCfgVariableDefined("CHAOS_DEFAULT_LEADER_LENGTH"))
				{
				string sval = MSCommon64.DgnHelper.GetCfgVariable("CHAOS_DEFAULT_LEADER_LENGTH", false);
				// As for the tolerance below, "2,5" and "2.5" are both read whatever the culture; on
				// failure DefaultNoteOffset becomes 0.
				if (!double.TryParse(sval.Replace(',','.'), NumberStyles.Float, CultureInfo.InvariantCulture, out DefaultNoteOffset))
					MSCommon64.DgnHelper.ShowMessage(Bentley.DgnPlatformNET.OutputMessagePriority.Error, "Kan inte tolka värdet för variabeln CHAOS_DEFAULT_LEADER_LENGTH", "", Bentley.DgnPlatformNET.OutputMessageAlert.None);
				}

			// Coordinate tolerance
			if (MSCommon64.DgnHelper.IsCfgVariableDefined("CHAOS_COORDINATE_TOLERANCE"))
				{
				// The decimal separator is fixed here instead of coming from the current culture.
				// After the comma replacement, "0,005" parses as 0.005 under any culture, while
				// "1,000.5" becomes "1.000.5" and fails.
				NumberFormatInfo nfi = new System.Globalization.NumberFormatInfo();
				nfi.NumberDecimalSeparator = ".";
				string sval = MSCommon64.DgnHelper.GetCfgVariable("CHAOS_COORDINATE_TOLERANCE", false);
				if (!double.TryParse(sval.Replace(',','.'), NumberStyles.Float, nfi, out CoordinateTolerance))
					MSCommon64.DgnHelper.ShowMessage(Bentley.DgnPlatformNET.OutputMessagePriority.Error, "Kan inte tolka värdet för variabeln CHAOS_COORDINATE_TOLERANCE", "", Bentley.DgnPlatformNET.OutputMessageAlert.None);
				}
			}

		// Empty and null strings are considered equal.
		// GetValueByFlags returns null as name is not found or there is no metadata 
		internal static string EnsureNullIfEmptyOrSpaceString(string s)
			{
			// Trimming first makes whitespace-only input count as empty: "  ab " gives "ab" and "
			// " gives null.
			s = s?.Trim();      // remove spaces
			return String.IsNullOrEmpty(s) ? null : s;
			}

		// Empty and null strings are considered equal.
		// CreateComponentNoteElement requires string for flags - never null
		internal static string EnsureEmptyIfNullOrSpaceString(string s)
			{
			// convert null to empty string
			s  = s ?? "";
			// For example, null and "  " both give "", and " x " gives "x".
			return s.Trim();      // remove spaces
			}

		/// <summary>
		/// Finds a Form within the applications by using its name - Text property of the form.
		/// </summary>
		/// <param name="name">The name of the form you are looking for.</param>
		/// <returns>The form if it is found, otherwise null.</returns>
		internal static Form CheckOpened(string name)
			{
			FormCollection fc = Application.OpenForms;

			// Scans every open form in the application with an exact, case-sensitive title
			// comparison; the first match wins.
			foreach (Form frm in fc)
				{
				if (frm.Text == name)
					{
					// A found form is only reported at debug priority and returned as it is,
					// without being shown or activated.
					DgnHelper.ShowMessage(Bentley.DgnPlatformNET.OutputMessagePriority.Debug, $"CheckOpened: Formuläret {name} är redan öppet", "", Bentley.DgnPlatformNET.OutputMessageAlert.None);
					return frm;
					}
				}
			// Returned when no open form has exactly this title.
			return null;
			}
		}
	}
