/*
 * Static entry points for the add-in's key-in commands, each receiving the raw argument text. Most
 * component commands share one guard. If ChaosFuncHelper.ChaosClient is null, they run the login
 * dialog through DoLogin and continue only when it returns true. They then either open a modeless
 * form, checked first with Globals.CheckOpened, or install an interactive tool. Logout, ReadOnly,
 * About and Settings run without that guard. CmdTest places a numbered batch of note elements and
 * reports how long the load took.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

using Bratenix.Chaos.WebServices.Service.Api.Model.Component;
using Bentley.GeometryNET;
using Bentley.DgnPlatformNET;
using Bentley.MstnPlatformNET;

using MSCommon64;
using static Chaosfunc.ChaosFuncHelper;



namespace Chaosfunc
{
    class Commands
    {
        /// <summary>
        /// Command for doing login.
        /// </summary>
        /// <param name="unparsed"></param>
        public static void CmdLogin(string unparsed)
        {
            // The login result is discarded here; only DoLogin's own callers act on it.
            DoLogin();
        }
        /// <summary>
        /// Static function for doing login.
        /// </summary>
        /// <returns>true if successful</returns>
        public static bool DoLogin()
        {
            // Stays false on Cancel or any other dialog result. On OK, the result is whatever
            // LoginForm.ReturnValue reports, so an OK close can still return false, even though
            // the "Inloggad" balloon is shown on every OK.
            bool bLoggedIn = false;
            // Show form for Chaos login.
            LoginForm login = new LoginForm();
            // The dialog gets the address currently in Globals, which ChaosSettingsForm may have
            // just replaced.
            login.Server = Globals.ChaosServerUrl;
            DialogResult result = login.ShowDialog();
            if (result == DialogResult.OK)
            {
                DgnHelper.ShowMessage(Bentley.DgnPlatformNET.OutputMessagePriority.Info, "Inloggad i Chaos...", "", Bentley.DgnPlatformNET.OutputMessageAlert.Balloon);
                bLoggedIn = login.ReturnValue;
            }
            return bLoggedIn;
        }

        /// <summary>
        /// Kommando för att logga ut från Chaos.
        /// </summary>
        /// <param name="unparsed"></param>
        public static void CmdLogout(string unparsed)
        {
            // Logout from Chaos
            ResetChaos();
            // This message is shown every time, after ResetChaos from ChaosFuncHelper has run.
            DgnHelper.ShowMessage(Bentley.DgnPlatformNET.OutputMessagePriority.Info, "Du är nu utloggad från Chaos.", "", Bentley.DgnPlatformNET.OutputMessageAlert.Balloon);
        }

        public static void CmdReadOnly(string unparsed)
        {
            // Only "ON" or "OFF" in any letter case and with nothing else is accepted. An argument
            // such as " on" with a leading space, or an empty argument, gets the syntax warning
            // and leaves Globals.ChaosReadOnly unchanged.
            if (unparsed.Equals("ON", StringComparison.InvariantCultureIgnoreCase))
            {
                Globals.ChaosReadOnly = true;
                DgnHelper.ShowMessage(Bentley.DgnPlatformNET.OutputMessagePriority.Info, "CHAOSFUNC READONLY ON", "", Bentley.DgnPlatformNET.OutputMessageAlert.None);
            }
            else if (unparsed.Equals("OFF", StringComparison.InvariantCultureIgnoreCase))
            {
                Globals.ChaosReadOnly = false;
                DgnHelper.ShowMessage(Bentley.DgnPlatformNET.OutputMessagePriority.Info, "CHAOSFUNC READONLY OFF", "", Bentley.DgnPlatformNET.OutputMessageAlert.None);
            }
            else
                DgnHelper.ShowMessage(Bentley.DgnPlatformNET.OutputMessagePriority.Warning, "Kan inte tolka kommandot. Syntax: CHAOSFUNC READONLY ON/OFF", "", Bentley.DgnPlatformNET.OutputMessageAlert.Balloon);
        }

        /// <summary>
        /// Kommando för att skapa en komponent.
        /// </summary>
        /// <param name="unparsed"></param>
        public static void CmdCreateComponent(string unparsed)
        {
            // This guard recurs in each component command below. An existing client skips the
            // dialog. Otherwise a cancelled or failed login ends the command with no further
            // message.
            bool isLoggedIn = ChaosClient != null;
            if (!isLoggedIn)
                isLoggedIn = DoLogin();

            if (isLoggedIn)
            {
                // When CheckOpened returns a form for this title, that form is shown again instead
                // of a second one being created. The copy, load, list and synchronize commands do
                // nothing in that case.
                Form frmComp = Globals.CheckOpened("Skapa Komponenter");
                if (frmComp == null)
                {
                    PlaceComponentForm frm = new PlaceComponentForm();
                    // One PlaceComponentForm class serves both create and copy; FormMode is set
                    // before Show so the form opens in that mode.
                    frm.FormMode = ComponentFormMode.Create;
                    frm.Show();
                }
                else
                {
                    frmComp.Show();
                }
            }
        }

        /// <summary>
        /// Kommando för att skapa en kopia på en komponent.
        /// </summary>
        /// <param name="unparsed"></param>
        public static void CmdCopyComponent(string unparsed)
        {
            bool isLoggedIn = ChaosClient != null;
            if (!isLoggedIn)
                isLoggedIn = DoLogin();

            if (isLoggedIn)
            {
                // An already open form is left untouched here; only a null result creates a new
                // form in Copy mode.
                Form form = Globals.CheckOpened("Skapa komponentkopia");
                if (form == null)
                {
                    PlaceComponentForm frm = new PlaceComponentForm();
                    frm.FormMode = ComponentFormMode.Copy;
                    frm.Show();
                }
            }
        }

        /// <summary>
        /// Edit, delete, move and match hand over to interactive tools instead of forms, and each
        /// call installs a new instance of its tool.
        /// </summary>
        public static void CmdEditComponent(string unparsed)
        {
            bool isLoggedIn = ChaosClient != null;
            if (!isLoggedIn)
                isLoggedIn = DoLogin();

            if (isLoggedIn)
            {
                EditComponentTool.InstallNewInstance();
            }
        }

        public static void CmdDeleteComponent(string unparsed)
        {
            bool isLoggedIn = ChaosClient != null;
            if (!isLoggedIn)
                isLoggedIn = DoLogin();

            if (isLoggedIn)
            {
                DeleteComponentTool.InstallNewInstance();
            }
        }

        public static void CmdMoveComponent(string unparsed)
        {
            bool isLoggedIn = ChaosClient != null;
            if (!isLoggedIn)
                isLoggedIn = DoLogin();

            if (isLoggedIn)
            {
                ModifyComponentTool.InstallNewInstance();
            }
        }

        public static void CmdMatchComponent(string unparsed)
        {
            bool isLoggedIn = ChaosClient != null;
            if (!isLoggedIn)
                isLoggedIn = DoLogin();

            if (isLoggedIn)
            {
                MatchComponentTool.InstallNewInstance();
            }
        }

        /// <summary>
        /// Kommando för att ladda komponenter.
        /// </summary>
        /// <param name="unparsed"></param>
        public static void CmdLoadComponents(string unparsed)
        {
            bool isLoggedIn = ChaosClient != null;
            if (!isLoggedIn)
                isLoggedIn = DoLogin();

            if (isLoggedIn)
            {
                Form form = Globals.CheckOpened("Ladda Komponenter");
                if (form == null)
                {
                    LoadComponentsForm frm = new LoadComponentsForm();
                    frm.Show();
                }
            }
        }


        public static void CmdListComponents(string unparsed)
        {
            bool isLoggedIn = ChaosClient != null;
            if (!isLoggedIn)
                isLoggedIn = DoLogin();

            if (isLoggedIn)
            {
                Form form = Globals.CheckOpened("Lista Komponenter");
                if (form == null)
                {
                    ListComponentsForm frm = new ListComponentsForm();
                    frm.Show();
                }
            }
        }

        public static void CmdSynchronizeComponents(string unparsed)
        {
            bool isLoggedIn = ChaosClient != null;
            if (!isLoggedIn)
                isLoggedIn = DoLogin();

            if (isLoggedIn)
            {
                Form form = Globals.CheckOpened("Synkronisera Komponenter");
                if (form == null)
                {
                    SynchronizeForm frm = new SynchronizeForm();
                    frm.Show();
                }
            }

        }

        /// <summary>
        /// About and Settings need no login and block until closed, because both use ShowDialog.
        /// </summary>
        public static void CmdAbout(string unparsed)
        {
            AboutBox aboutBox = new AboutBox();
            aboutBox.ShowDialog();
        }

        public static void CmdSettings(string unparsed)
        {
            ChaosSettingsForm frm = new ChaosSettingsForm();
            frm.ShowDialog();
        }

        public static void CmdParseId(string unparsed)
        {
            bool isLoggedIn = ChaosClient != null;
            if (!isLoggedIn)
                isLoggedIn = DoLogin();

            if (isLoggedIn)
            {
                // GetComponentParts comes from ChaosFuncHelper through the static using. A null
                // result gives a one-line error naming the argument instead of the field list.
                IComponentIdParts cp = GetComponentParts(unparsed);
                string outStr = "";
                if (cp != null)
                {
                    // Builds one line per id part, headed by the raw argument in angle brackets,
                    // for example "<X>:" followed by InfraSystem, Lan and the rest. Numeric parts
                    // are converted with ToString.
                    outStr = "<" + unparsed + ">:" + Environment.NewLine +
                             "InfraSystem: " + cp.InfraSystem + Environment.NewLine +
                             "Lan: " + cp.Lan + Environment.NewLine +
                             "Anlaggning: " + cp.Anlaggning + Environment.NewLine +
                             "Delomr: " + cp.Delomr + Environment.NewLine +
                             "AnlDel: " + cp.AnlDel + Environment.NewLine +
                             "Placering: " + cp.Placering + Environment.NewLine +
                             "MainSystem: " + cp.MainSystem + Environment.NewLine +
                             "SubSystem: " + cp.SubSystem + Environment.NewLine +
                             "KomponentBeteckning: " + cp.KomponentBeteckning + Environment.NewLine +
                             "No: " + cp.No + Environment.NewLine +
                             "Underlittera: " + cp.Underlittera + Environment.NewLine +
                             "LenBeteckning: " + cp.LenBeteckning.ToString() + Environment.NewLine +
                             "ObjectId: " + cp.ObjectId.ToString() + Environment.NewLine +
                             "ComponentId: " + cp.ComponentId.ToString() + Environment.NewLine +
                             "LocationStdId: " + cp.LocationStdId.ToString() + Environment.NewLine +
                             "KomponentNamnStdId: " + cp.KomponentNamnStdId.ToString() + Environment.NewLine +
                             "Level: " + cp.Level.ToString() + Environment.NewLine +
                             "KomponentId: " + cp.KomponentId;
                }
                else
                {
                    outStr = "Kan inte hämta delarna för id: " + unparsed;
                }
                // Both the field list and the error appear in a dialog rather than a balloon.
                DgnHelper.ShowMessage(Bentley.DgnPlatformNET.OutputMessagePriority.Info, outStr, "", Bentley.DgnPlatformNET.OutputMessageAlert.Dialog);
            }
        }

        public static void CmdTest(string unparsed)
        {
            // The argument is the number of notes to place, with 100 used when it does not parse
            // as an integer.
            LoadTestPlainNotes(unparsed);
        }

        /// <summary>
        /// Places numbered component notes in one batch, each through
        /// DgnChaosHelper.CreateComponentNoteElement with its own ChaosInfo. It then reports the
        /// load time and, separately, the time for the following "choose element" key-in.
        /// </summary>
        private static void LoadTestComponentNotes(string unparsed)
        {
            // Load note elements
            LevelHandle lh = DgnHelper.GetLevelByName("Komponent");
            // Note i runs from origin + (10+i, 10+i) to origin + (20+i, 20+i). For example, note 1
            // goes from (143761, 6576411) to (143771, 6576421), so the notes step diagonally by
            // one unit.
            var xPos = 143750d;
            var yPos = 6576400d;
            DPoint3d offset = new DPoint3d(10, 10);
            DPoint3d componentOrigin = new DPoint3d(xPos, yPos);
            DPoint3d newRelativPos = DPoint3d.Add(componentOrigin, offset);
            DPoint3d[] pts = new DPoint3d[2];
            string name = "AAAA=BBBBB";
            string label = "";
            NoteParameters noteParam = new NoteParameters("Component_Right", lh);
            ChaosInfo chaosInfo;
            int ccnt = 0;
            int iast = 100;
            // TryParse sets iast to 0 when it fails, which is why 100 is assigned again. An
            // argument of "0" or a negative number parses, the loop runs zero times and ccnt stays
            // 0.
            if (!Int32.TryParse(unparsed, out iast))
                iast = 100;
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            for (var ast = 1; ast <= iast; ast++)
            {
                offset = new DPoint3d(10 + ast, 10 + ast);
                pts[0] = DPoint3d.Add(componentOrigin, offset);
                pts[1] = DPoint3d.Add(newRelativPos, offset);
                DSegment3d segment = new DSegment3d(pts[0], pts[1]);
                // D4 pads to at least four digits, so ast 7 gives "AAAA=BBBBB0007" and ast 12345
                // keeps all five digits. The ChaosInfo takes this single-line label before the
                // second line is appended.
                label = name + ast.ToString("D4");
                chaosInfo = new ChaosInfo(label, 44, ast);
                label = label + "\n" + "123123";
                DgnChaosHelper.CreateComponentNoteElement(label, segment, chaosInfo, noteParam, false);
                ccnt = ast;
                // Progress appears after every tenth note, for example at 10, 20 and 30, so a
                // batch of 9 shows only the final message.
                if (ast % 10 == 0)
                {
                    DgnHelper.ShowMessage(Bentley.DgnPlatformNET.OutputMessagePriority.TempRight, "Laddat " + ast.ToString(), "", Bentley.DgnPlatformNET.OutputMessageAlert.None);
                }
            }
            // The stopwatch started after setup, so this covers only the loop. For example, 1234
            // ms is formatted as 1.23 seconds, using the current culture's decimal separator.
            string loadTime = String.Format("{0:0.00}", stopwatch.ElapsedMilliseconds / 1000.0);
            DgnHelper.ShowMessage(Bentley.DgnPlatformNET.OutputMessagePriority.Info, "Laddat " + ccnt.ToString() + " på " + loadTime + " sek", "", Bentley.DgnPlatformNET.OutputMessageAlert.None);
            // The stopwatch is restarted so the "choose element" key-in is timed apart from the
            // load.
            stopwatch.Restart();
            DgnHelper.RunKeyinCommand("choose element");
            loadTime = String.Format("{0:0.00}", stopwatch.ElapsedMilliseconds / 1000.0);
            DgnHelper.ShowMessage(Bentley.DgnPlatformNET.OutputMessagePriority.Info, "Delayed for " + loadTime + " sek", "", Bentley.DgnPlatformNET.OutputMessageAlert.None);
        }
        /// <summary>
        /// Uses the same placement, labels, count rules and timing as LoadTestComponentNotes. The
        /// difference is that it builds plain notes from the point pair and attaches the ChaosInfo
        /// afterwards through ItemTypesHelper.
        /// </summary>
        private static void LoadTestPlainNotes(string unparsed)
        {
            // Load note elements
            LevelHandle lh = DgnHelper.GetLevelByName("Komponent");
            var xPos = 143750d;
            var yPos = 6576400d;
            DPoint3d offset = new DPoint3d(10, 10);
            DPoint3d componentOrigin = new DPoint3d(xPos, yPos);
            DPoint3d newRelativPos = DPoint3d.Add(componentOrigin, offset);
            DPoint3d[] pts = new DPoint3d[2];
            string name = "AAAA=BBBBB";
            string label = "";
            NoteParameters noteParam = new NoteParameters("Component_Right", lh);
            // This default instance is replaced on the first pass through the loop; only a count
            // below 1 leaves it unused.
            ChaosInfo chaosInfo = new ChaosInfo();
            int ccnt = 0;
            int iast = 100;
            if (!Int32.TryParse(unparsed, out iast))
                iast = 100;
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            for (var ast = 1; ast <= iast; ast++)
            {
                offset = new DPoint3d(10 + ast, 10 + ast);
                pts[0] = DPoint3d.Add(componentOrigin, offset);
                pts[1] = DPoint3d.Add(newRelativPos, offset);
                label = name + ast.ToString("D4");
                chaosInfo = new ChaosInfo(label, 44, ast);
                label = label + "\n" + "123123";
                Bentley.DgnPlatformNET.Elements.Element noteElement =
                    DgnChaosHelper.CreatePlainNoteElement(label, chaosInfo.flagSettings, noteParam, pts);
                // ObjectId is always 44 here, so every note gets the attachment. A ChaosInfo from
                // the parameterless constructor, with ObjectId 0, would skip it.
                if (chaosInfo.ObjectId != 0)
                {
                    ItemTypesHelper.AttachChaosInfo(noteElement, chaosInfo);
                }
                ccnt = ast;
                if (ast % 10 == 0)
                {
                    DgnHelper.ShowMessage(Bentley.DgnPlatformNET.OutputMessagePriority.TempRight, "Laddat " + ast.ToString(), "", Bentley.DgnPlatformNET.OutputMessageAlert.None);
                }
            }
            string loadTime = String.Format("{0:0.00}", stopwatch.ElapsedMilliseconds / 1000.0);
            DgnHelper.ShowMessage(Bentley.DgnPlatformNET.OutputMessagePriority.Info, "Laddat " + ccnt.ToString() + " på " + loadTime + " sek", "", Bentley.DgnPlatformNET.OutputMessageAlert.None);
            stopwatch.Restart();
            // The second timing shows how long the "choose element" key-in takes after the batch
            // has been placed.
            DgnHelper.RunKeyinCommand("choose element");
            loadTime = String.Format("{0:0.00}", stopwatch.ElapsedMilliseconds / 1000.0);
            DgnHelper.ShowMessage(Bentley.DgnPlatformNET.OutputMessagePriority.Info, "Delayed for " + loadTime + " sek", "", Bentley.DgnPlatformNET.OutputMessageAlert.None);
        }
    }
}
