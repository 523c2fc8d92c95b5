/*
 * Drives the add-in inside the shared AddInFixture host through key-ins, then checks what the host
 * wrote, the Globals it sets and the dialogs it shows. A test that opens a modal dialog starts its
 * key-in with KeyinAsync, finds the form with WaitForForm, works its controls through the
 * fixture's UI-thread helpers, and then requires the key-in task to end through Finished. The
 * output of one step is isolated by noting Output.Length before it and taking the substring after
 * it. Every test in the collection shares one host and one Globals, so tests that change the
 * server address, the read-only flag or configuration variables put them back in finally blocks.
 * One test starts a separate host process instead, to see a load without the server variable and
 * without the library.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Bentley.DgnPlatformNET;
using Xunit;

namespace Chaosfunc.Tests.AddIn
{
    /// <summary>
    /// The add-in's load and its login and utility key-ins (LOGIN, LOGOUT, READONLY, SETTINGS, ABOUT,
    /// PARSEID, TEST), through the host's key-in dispatch; then the rules and error paths they rest on.
    /// </summary>
    [Collection("AddIn")]
    public class AddInJobTests
    {
        /// <summary>
        /// A full component id used by the PARSEID tests; the expected text in
        /// ParseId_ShowsThePartsOfTheId shows how the registry splits it.
        /// </summary>
        private const string ComponentName = "AB.123+T.A01=K.B.BEL.001";
        private readonly AddInFixture _addIn;

        public AddInJobTests(AddInFixture addIn)
        {
            _addIn = addIn;
        }

        // ---- The jobs ----

        [Fact]
        public void AddInLoad_ReadsTheChaosVariablesAndVerifiesTheWorkspace()
        {
            // Only what the host wrote before it reports reading its key-ins counts as the load;
            // if that text is missing, IndexOf gives -1 and Substring throws, which fails the
            // test.
            string load = _addIn.Output.Substring(0, _addIn.Output.IndexOf("key-ins read from", StringComparison.Ordinal));
            Assert.Contains("[Host] Loaded Chaosfunc.Chaosfunc", load);
            Assert.DoesNotContain("Kan inte", load);
            // A missing CHAOS_SERVER is reported by name at load (see the test that starts a host
            // without it), so its absence here shows the variable was read.
            Assert.DoesNotContain("CHAOS_SERVER", load);
            Assert.Equal(_addIn.Server.Address, Globals.ChaosServerUrl);

            // CHAOS_EVENTHOOK=true: the selection handler is hooked and follows a selection.
            _addIn.Host.NewFile();
            // CHOOSE ELEMENT followed by a data point at the same coordinates selects what lies
            // there; IsSelectionSet turning true shows that the add-in's handler saw the selection
            // change.
            _addIn.Keyin("CHAOSFUNC TEST 1", "CHOOSE ELEMENT", "XY=143761,6576411");
            Assert.True(Globals.IsSelectionSet);
            // After a new file the flag is expected to be false again.
            _addIn.Host.NewFile();
            Assert.False(Globals.IsSelectionSet);
        }

        [Fact]
        public void Login_WithAnUnreachableServerOrAWrongPasswordFirst_StaysOpenWithTheErrorThenLogsInWithTheRightOne()
        {
            // A server that cannot be reached: the failed login leaves no client behind, so the
            // next registry key-in asks for a login again.
            Globals.ChaosServerUrl = "http://127.0.0.1:1/";
            try
            {
                var unreachable = _addIn.Host.KeyinAsync("CHAOSFUNC LOGIN");
                var login = _addIn.WaitForForm<LoginForm>();
                _addIn.SetText(login, "TextBox_User", "anna");
                _addIn.SetText(login, "TextBox_Password", "anna123");
                _addIn.Click(login, "Button_Login");
                // A failed login keeps the dialog open with its error box shown; Cancel must then
                // end the key-in.
                Assert.True(_addIn.Host.Invoke(() => AddInFixture.Control<TextBox>(login, "TextBox_Error").Visible));
                _addIn.Click(login, "Button_Cancel");
                // Finished waits up to 15 s, so a key-in still held by the dialog makes it false.
                Assert.True(Finished(unreachable));
            }
            finally
            {
                Globals.ChaosServerUrl = _addIn.Server.Address;
            }

            // A registry key-in without a session opens the login dialog first, and the dialog's
            // server label must show the current address.
            int mark = _addIn.Output.Length;
            var keyin = _addIn.Host.KeyinAsync("CHAOSFUNC PARSEID " + ComponentName);
            var form = _addIn.WaitForForm<LoginForm>();
            Assert.Equal(_addIn.Server.Address, _addIn.Text(form, "Label_ServerValue"));
            _addIn.SetText(form, "TextBox_User", "anna");
            _addIn.SetText(form, "TextBox_Password", "fel");
            _addIn.Click(form, "Button_Login");

            // The wrong password keeps the modal dialog up, so the PARSEID key-in has not returned
            // yet.
            Assert.False(keyin.IsCompleted);
            Assert.True(_addIn.Host.Invoke(() => form.Visible && AddInFixture.Control<TextBox>(form, "TextBox_Error").Visible));
            Assert.StartsWith("Inte inloggad i Chaos.", _addIn.Text(form, "TextBox_Error"));
            Assert.Contains("[Warning] Inloggningen i Chaos misslyckades", _addIn.Output.Substring(mark));
            Assert.DoesNotContain("Inloggad i Chaos", _addIn.Output.Substring(mark));

            // A retry in the same dialog completes the login and then PARSEID itself, whose output
            // names the id in angle brackets.
            _addIn.SetText(form, "TextBox_Password", "anna123");
            _addIn.Click(form, "Button_Login");
            Assert.True(Finished(keyin));
            Assert.Contains("[Info] Inloggad i Chaos...", _addIn.Output.Substring(mark));
            Assert.Contains("<" + ComponentName + ">", _addIn.Output.Substring(mark));
        }

        [Fact]
        public void Logout_EndsTheSession_SoARegistryKeyinAsksForLoginAgain()
        {
            // The login goes through the dialog so that a session exists for LOGOUT to end.
            _addIn.Login();
            Assert.Contains("[Info] Du är nu utloggad från Chaos.", _addIn.Keyin("CHAOSFUNC LOGOUT"));

            int mark = _addIn.Output.Length;
            var keyin = _addIn.Host.KeyinAsync("CHAOSFUNC PARSEID " + ComponentName);
            var form = _addIn.WaitForForm<LoginForm>();
            // Cancelling the login lets PARSEID run without a session, so neither the parsed id
            // nor a login message may appear.
            _addIn.Click(form, "Button_Cancel");
            Assert.True(Finished(keyin));
            Assert.DoesNotContain("<" + ComponentName + ">", _addIn.Output.Substring(mark));
            Assert.DoesNotContain("Inloggad i Chaos", _addIn.Output.Substring(mark));
        }

        [Fact]
        public void ReadOnly_OnAndOff_SetsTheReadOnlyFlag()
        {
            // The flag lives in the shared Globals; finally clears it so the other tests start
            // writable.
            try
            {
                Assert.Contains("[Info] CHAOSFUNC READONLY ON", _addIn.Keyin("CHAOSFUNC READONLY ON"));
                Assert.True(Globals.ChaosReadOnly);
                // The lower-case key-in is accepted as well, so the key-in words are matched
                // without regard to case.
                Assert.Contains("[Info] CHAOSFUNC READONLY OFF", _addIn.Keyin("chaosfunc readonly off"));
                Assert.False(Globals.ChaosReadOnly);
            }
            finally
            {
                Globals.ChaosReadOnly = false;
            }
        }

        [Fact]
        public void Settings_OpensWithTheServerAndTheCoordinateSystem()
        {
            // SETTINGS shows its dialog modally, so the key-in task stays open until a button
            // closes the dialog.
            var keyin = _addIn.Host.KeyinAsync("CHAOSFUNC SETTINGS");
            var form = _addIn.WaitForForm<ChaosSettingsForm>();
            Assert.True(_addIn.Host.Invoke(() => form.Modal));
            Assert.Equal(_addIn.Server.Address, _addIn.Text(form, "TextBox_ChaosServiceUrl"));
            Assert.Equal("SWEREF 99 TM", _addIn.Text(form, "Label_GCS"));
            _addIn.Click(form, "Button_Cancel");
            Assert.True(Finished(keyin));
        }

        [Fact]
        public void About_ShowsProductVersionCopyrightAndLogo()
        {
            var keyin = _addIn.Host.KeyinAsync("CHAOSFUNC ABOUT");
            var form = _addIn.WaitForForm<AboutBox>();
            // The dialog must be modal, which keeps the ABOUT key-in pending until OK is clicked.
            Assert.True(_addIn.Host.Invoke(() => form.Modal));
            Assert.Equal("Chaosfunc", _addIn.Text(form, "Label_Product"));
            Assert.Equal("Version 1.0.0.0", _addIn.Text(form, "Label_Version"));
            Assert.Equal("Copyright © Bratenix", _addIn.Text(form, "Label_Copyright"));
            // The picture box must hold an image, not merely exist.
            Assert.NotNull(_addIn.Host.Invoke(() => AddInFixture.Control<PictureBox>(form, "PictureBox_Logo").Image));
            _addIn.Click(form, "Button_Ok");
            Assert.True(Finished(keyin));
        }

        [Fact]
        public void ParseId_ShowsThePartsOfTheId()
        {
            // PARSEID asks the registry, so a session is opened first.
            _addIn.Login();
            var output = _addIn.Keyin("CHAOSFUNC PARSEID " + ComponentName);
            // The parts come in a fixed order on one line, each followed by a blank; ObjectId and
            // ComponentId are the ids returned for this name.
            Assert.Contains("<" + ComponentName + ">: InfraSystem:  Lan: AB Anlaggning: 123 Delomr: T AnlDel: A01 Placering: TA01 " +
                            "MainSystem: K SubSystem: B KomponentBeteckning: BEL No: 001 Underlittera:  LenBeteckning: 3 " +
                            "ObjectId: 1 ComponentId: 1 ", output);
            // The id is also shown in a dialog message, which the host writes with a (Dialog)
            // suffix.
            Assert.Contains("KomponentId: " + ComponentName + " (Dialog)", output);

            // A malformed id: the registry refuses it, and the message names the id.
            Assert.Contains("[Info] Kan inte hämta delarna för id: AB.123+T", _addIn.Keyin("CHAOSFUNC PARSEID AB.123+T"));
        }

        [Fact]
        public void Test_CreatesTheGivenNumberOfNotesWithChaosInfo()
        {
            // A new file first, so that only the elements of this key-in are counted; another new
            // file at the end leaves an empty file for later tests.
            _addIn.Host.NewFile();
            var output = _addIn.Keyin("CHAOSFUNC TEST 3");
            var notes = _addIn.Host.Elements.Where(e => e.TypeName == "Note").ToList();
            Assert.Equal(3, notes.Count);
            Assert.All(notes, n => Assert.True(n.HasItemTypeAttached("ChaosInfo")));
            // Three dimension elements are expected too, one for each note.
            Assert.Equal(3, _addIn.Host.Elements.Count(e => e.TypeName == "Dimension"));
            // The note whose name ends in 0003 carries ObjektID 44 and KomponentID 3 in its
            // ChaosInfo item.
            Assert.Contains("ChaosInfo{Komponentnamn=AAAA=BBBBB0003, ObjektID=44, KomponentID=3,", output);
            Assert.Contains("[Info] Laddat 3 på ", output);
            _addIn.Host.NewFile();
        }

        // ---- Add-in load: configuration and workspace ----

        [Fact]
        public void AddInLoad_AnUnparsableVariableIsReportedAndTurnsItsSettingOff()
        {
            // Run reads the variables through Globals.InitializeChaosFunc; the host runs the add-in
            // once per process, so the same method is called again with other values.
            var initialize = typeof(Globals).GetMethod("InitializeChaosFunc", BindingFlags.Static | BindingFlags.NonPublic);
            // InitializeChaosFunc is not public, so it is found by reflection and invoked on the
            // UI thread through Host.Invoke.
            try
            {
                ConfigurationManager.DefineVariable("CHAOS_READ_ONLY", "true");
                // With the thread culture set to sv-SE, both the comma in 0,05 and the point in
                // 2.5 must parse to the numbers asserted below.
                ConfigurationManager.DefineVariable("CHAOS_COORDINATE_TOLERANCE", "0,05");
                ConfigurationManager.DefineVariable("CHAOS_DEFAULT_LEADER_LENGTH", "2.5");
                _addIn.Host.Invoke(() =>
                {
                    // A machine whose culture writes decimals with a comma.
                    var culture = Thread.CurrentThread.CurrentCulture;
                    // The culture is changed only for this one call and restored in finally,
                    // because the UI thread is shared by all the tests.
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("sv-SE");
                    try { initialize.Invoke(null, null); }
                    finally { Thread.CurrentThread.CurrentCulture = culture; }
                });
                Assert.True(Globals.ChaosReadOnly);
                Assert.Equal(0.05, Globals.CoordinateTolerance);
                // CHAOS_DEFAULT_LEADER_LENGTH ends up in DefaultNoteOffset.
                Assert.Equal(2.5, Globals.DefaultNoteOffset);

                // A value other than true or false is reported as an error and turns the flag off,
                // although the previous call turned it on.
                ConfigurationManager.DefineVariable("CHAOS_READ_ONLY", "ja");
                int mark = _addIn.Output.Length;
                _addIn.Host.Invoke(() => initialize.Invoke(null, null));
                Assert.Contains("[Error] Kan inte tolka värdet för variabeln CHAOS_READ_ONLY", _addIn.Output.Substring(mark));
                Assert.False(Globals.ChaosReadOnly);
            }
            finally
            {
                // The values written back and applied once more are the ones the rest of the
                // collection runs with.
                ConfigurationManager.DefineVariable("CHAOS_READ_ONLY", "false");
                ConfigurationManager.DefineVariable("CHAOS_COORDINATE_TOLERANCE", "0.01");
                ConfigurationManager.DefineVariable("CHAOS_DEFAULT_LEADER_LENGTH", "10");
                _addIn.Host.Invoke(() => initialize.Invoke(null, null));
            }
        }

        [Fact]
        public void AddInLoad_WithoutServerVariableOrWorkspaceLibrary_WarnsOfEach()
        {
            // A host process of its own, started as start.sh starts it, but without CHAOS_SERVER and
            // with MS_DGNLIBLIST naming a library that is not there.
            var dir = Path.GetDirectoryName(typeof(AddInJobTests).Assembly.Location);
            // Runs MicroStation.exe under mono with the add-in's path as its argument; stdin and
            // stdout are redirected so that RunUntilExit can send EXIT and read everything.
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "MicroStation.exe") + "\" \"" + Path.Combine(dir, "Chaosfunc.dll") + "\"")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            // Only the child's copy of the environment changes; MS_DGNLIBLIST names a library file
            // that does not exist.
            start.EnvironmentVariables.Remove("CHAOS_SERVER");
            start.EnvironmentVariables["MS_DGNLIBLIST"] = Path.Combine(dir, "saknas.dgnlib");
            string output = RunUntilExit(start);
            // Null would mean the host did not exit within a minute.
            Assert.NotNull(output);
            Assert.Contains("[Warning] Variabeln CHAOS_SERVER måste vara definierad. (Dialog)", output);
            // Each lookup in the missing library fails on its own, so the item type, the text
            // style and the dimension style are each warned about separately.
            Assert.Contains("[Warning] Kan inte hitta ItemType <ChaosFunc>", output);
            Assert.Contains("[Warning] Kan inte hitta TextStyle <Komponent>", output);
            Assert.Contains("[Warning] Kan inte hitta DimensionStyle <Component_Right>", output);
            Assert.Contains("Filen ChaosFunc_settings.dgnlib måste finnas i sökvägen MS_DGNLIBLIST", output);
            // The key-ins are still read, 16 of them, so a failed workspace check does not stop
            // the load.
            Assert.Contains("[Host] 16 key-ins read", output);
        }

        // ---- Key-in arguments ----

        [Fact]
        public void ReadOnly_WithABadOrNoArgument_ShowsTheSyntaxAndKeepsTheFlag()
        {
            try
            {
                // The flag is turned on first so that the test can see bad arguments leave it
                // unchanged.
                _addIn.Keyin("CHAOSFUNC READONLY ON");
                var output = _addIn.Keyin("CHAOSFUNC READONLY JA", "CHAOSFUNC READONLY");
                // Each of the two key-ins writes exactly one syntax warning line, shown as a
                // balloon; the lines are counted by splitting the output on newlines.
                Assert.Equal(2, output.Split('\n').Count(l => l.StartsWith("[Warning] Kan inte tolka kommandot. Syntax: CHAOSFUNC READONLY ON/OFF (Balloon)")));
                Assert.True(Globals.ChaosReadOnly);
            }
            finally
            {
                Globals.ChaosReadOnly = false;
            }
        }

        [Fact]
        public void Test_WithoutANumber_CreatesOneHundredNotes()
        {
            _addIn.Host.NewFile();
            // The count also appears in the load message, as well as in the notes of the file.
            Assert.Contains("[Info] Laddat 100 på ", _addIn.Keyin("CHAOSFUNC TEST"));
            Assert.Equal(100, _addIn.Host.Elements.Count(e => e.TypeName == "Note"));
            _addIn.Host.NewFile();
        }

        // ---- Settings: saving ----

        [Fact]
        public void Settings_SaveWithAnAddressThatIsNotHttp_ReportsItAndStaysOpen()
        {
            var keyin = _addIn.Host.KeyinAsync("CHAOSFUNC SETTINGS");
            var form = _addIn.WaitForForm<ChaosSettingsForm>();
            int mark = _addIn.Output.Length;
            _addIn.SetText(form, "TextBox_ChaosServiceUrl", "ftp://127.0.0.1/");
            _addIn.Click(form, "Button_Save");
            // The save is refused: the dialog stays open, the key-in is still pending and the
            // global address keeps its old value.
            Assert.Contains("[Info] Felaktig serveradress: ftp://127.0.0.1/", _addIn.Output.Substring(mark));
            Assert.False(keyin.IsCompleted);
            Assert.Equal(_addIn.Server.Address, Globals.ChaosServerUrl);
            _addIn.Click(form, "Button_Cancel");
            Assert.True(Finished(keyin));
        }

        [Fact]
        public void Settings_SaveWithANewAddress_UsesItAndDefinesItPermanentlyWhenTheUserSaysYes()
        {
            // Differs from the fixture's address only by an extra path, so it is still an http
            // address.
            string other = _addIn.Server.Address + "annan/";
            _addIn.Login();
            try
            {
                var keyin = _addIn.Host.KeyinAsync("CHAOSFUNC SETTINGS");
                var form = _addIn.WaitForForm<ChaosSettingsForm>();
                _addIn.SetText(form, "TextBox_ChaosServiceUrl", other);
                // The click runs on its own task, because Save shows a message box and the Invoke
                // behind Click would not return until the box is answered.
                var save = Task.Run(() => _addIn.Click(form, "Button_Save"));
                // The box is answered Yes, and its caption is returned for the check.
                Assert.Equal("Information", _addIn.AnswerMessageBox(DialogResult.Yes));
                Assert.True(Finished(save));
                Assert.True(Finished(keyin));
                Assert.Equal(other, Globals.ChaosServerUrl);
                // Answering Yes defines CHAOS_SERVER with the new address, and CHAOS_EVENTHOOK is
                // written as True as well.
                Assert.Equal(other, ConfigurationManager.GetVariable("CHAOS_SERVER"));
                Assert.Equal("True", ConfigurationManager.GetVariable("CHAOS_EVENTHOOK"));
            }
            finally
            {
                // finally restores both the global address and the variable for the rest of the
                // collection.
                Globals.ChaosServerUrl = _addIn.Server.Address;
                ConfigurationManager.DefineVariable("CHAOS_SERVER", _addIn.Server.Address);
            }
        }

        /// <summary>Starts a host program, keys in EXIT and returns all it wrote (null if it did not end within a minute).</summary>
        private static string RunUntilExit(ProcessStartInfo start)
        {
            using (var process = Process.Start(start))
            {
                // Reading starts before EXIT is written, so that the child cannot block on a full
                // output pipe.
                var read = process.StandardOutput.ReadToEndAsync();
                process.StandardInput.WriteLine("EXIT");
                if (process.WaitForExit(60000))
                    return read.Result;
                // A host that has not exited after 60 s is killed, and null is returned.
                process.Kill();
                return null;
            }
        }

        /// <summary>Waits up to 15 s for a key-in or click that shows a modal dialog to return.</summary>
        private static bool Finished(Task task) => task.Wait(15000);

    }
}
