/*
 * Drives the add-in's CREATE, COPY, EDIT and MATCH key-ins end to end through the shared
 * AddInFixture. Each test fills forms and clicks buttons as a user would, keys in points, then
 * checks the host's text output and the component registry. Every test first calls Start, which
 * opens a new design file, closes leftover create, copy or edit forms, logs in and turns read-only
 * off, so no test inherits another's forms, elements or mode. Output cuts the fixture's growing
 * output down to what one action appended, and Place wraps the OK click, two points and RESET in
 * it. Find reads the last KomponentID from that text to fetch the registry component, and Count
 * proves whether object 1 gained components.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using Bratenix.Chaos.WebServices.Service.Api.Model.Component;
using Bratenix.Chaos.WebServices.Service.Api.Model.Security;
using Xunit;
using static Chaosfunc.Tests.AddIn.AddInFixture;

namespace Chaosfunc.Tests.AddIn
{
    /// <summary>
    /// Creating, copying, editing and matching components (CREATE, COPY, EDIT, MATCH) through the
    /// host's key-in dispatch against the stand-in service, the forms driven as a user does; then
    /// the rules and error paths they rest on. Each test places its notes in an empty design file;
    /// the components it creates are its own (object 1, mostly under T.A02).
    /// </summary>
    [Collection("AddIn")]
    public class PlacementTests
    {
        /// <summary>
        /// These window titles serve two purposes: WaitForForm finds each form by them, and Start
        /// and the last test match open forms by their Text against them.
        /// </summary>
        private const string Create = "Skapa Komponenter", Copy = "Skapa komponentkopia", Edit = "Redigera Komponenter";
        /// <summary>
        /// This is the collection's single fixture. Its host, output buffer and registry live
        /// across all tests in the "AddIn" collection, which is why every test begins with Start.
        /// </summary>
        private readonly AddInFixture _addIn;

        public PlacementTests(AddInFixture addIn)
        {
            _addIn = addIn;
        }

        // ---- The jobs ----

        [Fact]
        public void Create_ChoicesThenTwoPoints_CreatesTheComponentAndItsNoteWithLeaderAndChaosInfo()
        {
            Start();
            var form = Open("CHAOSFUNC CREATE", Create);
            Choose(form, "T", "A02", "K", "A", "CEN");
            _addIn.SetText(form, "TextBox_Beskrivning", "Central norr");
            // The number position shows XXX until the component is created and the registry
            // assigns the real number.
            Assert.Equal("AB.123+T.A02=K.A.CEN.XXX", _addIn.Text(form, "Label_Komponentnamn"));

            // The first point becomes the component's position and the start of the dimension. The
            // second point is where the note text goes. Both are echoed with z 0.
            var output = Place(form, 1000, 2000, 1010, 2020);

            // The name is taken from the info line rather than predicted, because the number the
            // registry hands out depends on what earlier tests created.
            var name = Regex.Match(output, @"Komponenten (\S+) skapad i Chaos").Groups[1].Value;
            Assert.Matches(@"^AB\.123\+T\.A02=K\.A\.CEN\.\d{3}$", name);
            Assert.Contains($"Note level=Komponent text=\"{name}\" points=(1010,2020,0)", output);
            Assert.Contains("Dimension level=Komponent points=(1000,2000,0) (1010,2020,0)", output);
            // Find takes the id from the last ChaosInfo in this output, so the metadata checks
            // below read the registry's copy of the component and not the form.
            var component = Find(output);
            Assert.Contains($"ChaosInfo{{Komponentnamn={name}, ObjektID=1, KomponentID={component.Id}, Justering=Left, Format=All}}", output);
            Assert.Equal("Central norr", component.Metadata.Beskrivning);
            // The registry keeps north in X and east in Y. The placed point (1000,2000) therefore
            // comes back as X=2000 and Y=1000.
            Assert.Equal(2000d, component.Metadata.X); // north
            Assert.Equal(1000d, component.Metadata.Y); // east
        }

        [Fact]
        public void Copy_AChosenComponent_PlacesACopyNoteOnKomponentkopia_WithoutWritingTheRegistry()
        {
            Start();
            // The count is taken before the copy so the final assert can show that copying wrote
            // nothing to the registry.
            int components = Count();
            var form = Open("CHAOSFUNC COPY", Copy);
            Choose(form, "T", "A01", "K", "B", "BEL");
            // Copy chooses an existing number from a list instead of drawing a new one. 002 under
            // T.A01=K.B.BEL is among the identities the client tests read from the service.
            _addIn.Select(form, "ComboBox_Komponent", "002");
            Assert.Equal("AB.123+T.A01=K.B.BEL.002", _addIn.Text(form, "Label_Komponentnamn"));

            var output = Place(form, 1000, 2000, 1010, 2020);

            Assert.Contains("Note level=Komponentkopia text=\"AB.123+T.A01=K.B.BEL.002\" points=(1010,2020,0)", output);
            Assert.Contains("Dimension level=Komponentkopia points=(1000,2000,0) (1010,2020,0)", output);
            // The copy note carries no ChaosInfo item. The EditAndMatch_RefuseACopyNote test
            // depends on this kind of note.
            Assert.DoesNotContain("ChaosInfo", output);
            Assert.Equal(components, Count());
        }

        [Fact]
        public void Edit_PickANoteChangeAFieldAndUppdatera_UpdatesTheRegistryAndTheNotesTextAndItem()
        {
            Start();
            var created = CreateNote(1000, 2000, 1010, 2020, "Före");
            var name = created.Metadata.KomponentNamn;
            // Both points are given at the note's text origin, where CreateNote's Place put it.
            // The edit form opens only after the second point.
            _addIn.Keyin("CHAOSFUNC EDIT", "XY=1010,2020", "XY=1010,2020");
            var form = _addIn.WaitForForm<Form>(Edit);
            Assert.Equal("Före", _addIn.Text(form, "TextBox_Beskrivning"));
            _addIn.SetText(form, "TextBox_Beskrivning", "Efter");
            // A null format leaves the id format radio buttons as they are; only the Beskrivning
            // line is added to the note's metadata lines.
            FlagLines(form, null, "Beskrivning");

            // Only the OK click is captured. RESET then ends the edit tool so the next key-in
            // starts from no active tool.
            var output = Output(() => _addIn.Click(form, "Button_Ok"));
            _addIn.Keyin("RESET");

            // The \\n in the expected string is a literal backslash and n, matching how the output
            // prints the note's line break. The text is the name followed by the new description,
            // and the item now lists Metadata=[Beskrivning].
            Assert.Contains($"Note level=Komponent text=\"{name}\\nEfter\" points=(1010,2020,0) ChaosInfo{{Komponentnamn={name}, ObjektID=1, KomponentID={created.Id}, Justering=Left, Format=All, Metadata=[Beskrivning]}}", output);
            Assert.Contains($"[Info] Komponenten {name} uppdaterad", output);
            Assert.Equal("Efter", _addIn.Find(created.Id).Metadata.Beskrivning);

            // Editing again with the metadata line removed: the item keeps no metadata.
            _addIn.Keyin("CHAOSFUNC EDIT", "XY=1010,2020", "XY=1010,2020");
            form = _addIn.WaitForForm<Form>(Edit);
            // The Flagga click blocks until its dialog closes, so it runs on a pool task while
            // this thread drives the dialog. dialog.Wait then confirms the click returned.
            var dialog = Task.Run(() => _addIn.Click(form, "Button_Flagga"));
            var flags = _addIn.WaitForForm<Form>("Flaginställningar");
            // Index 0 is the Beskrivning line added by the first edit, its only metadata line. The
            // selection is made through Host.Invoke because the list belongs to the host's UI
            // thread.
            _addIn.Host.Invoke(() => AddInFixture.Control<ListBox>(flags, "ListBox_Flaggor").SelectedIndex = 0);
            _addIn.Click(flags, "Button_Remove");
            _addIn.Click(flags, "Button_Ok");
            Assert.True(dialog.Wait(15000));
            output = Output(() => _addIn.Click(form, "Button_Ok"));
            _addIn.Keyin("RESET");
            // With the line removed, the text falls back to the bare name and the item records an
            // empty Metadata list.
            Assert.Contains($"Note level=Komponent text=\"{name}\" points=(1010,2020,0) ChaosInfo{{Komponentnamn={name}, ObjektID=1, KomponentID={created.Id}, Justering=Left, Format=All, Metadata=[]}}", output);
        }

        [Fact]
        public void Match_PickANote_FillsTheCreateFormWithItsValuesForANewNumber()
        {
            Start();
            var form = Open("CHAOSFUNC CREATE", Create);
            Choose(form, "T", "A02", "K", "B", "BEL");
            // The template note gets a sub-letter and a municipality so the test can check that
            // MATCH copies more than the five codes.
            _addIn.SetText(form, "TextBox_Underlittra", "b");
            _addIn.Select(form, "ComboBox_Kommun", "Nacka");
            _addIn.SetText(form, "TextBox_Beskrivning", "Förlaga");
            Place(form, 1000, 2000, 1010, 2020);
            // The create form is closed here so that the WaitForForm below finds the form MATCH
            // reopens.
            _addIn.Close(form);

            // MATCH takes a single point on the note, and RESET ends the tool.
            var output = _addIn.Keyin("CHAOSFUNC MATCH", "XY=1010,2020", "RESET");

            // Only the prefix is checked, because the template's number is whatever the registry
            // drew.
            Assert.Contains("[Info] Värden hämtade från komponenten AB.123+T.A02=K.B.BEL.", output);
            form = _addIn.WaitForForm<Form>(Create);
            // Each entry is "box=expected". The trailing space after a code keeps, for example, "T
            // " from matching a longer code that starts with T. Kommun has no space, since its
            // text is the name alone.
            foreach (var selected in new[] { "ComboBox_Omrade=T ", "ComboBox_Placering=A02 ", "ComboBox_TeknisktSystem=K ", "ComboBox_TeknisktSystemDel=B ", "ComboBox_Komponentbeteckning=BEL ", "ComboBox_Kommun=Nacka" })
                Assert.StartsWith(selected.Split('=')[1], _addIn.Text(form, selected.Split('=')[0]));
            Assert.Equal("b", _addIn.Text(form, "TextBox_Underlittra"));
            Assert.Equal("Förlaga", _addIn.Text(form, "TextBox_Beskrivning"));
            // Auto-numbering is on, so creating from the matched values draws a new number instead
            // of reusing the template's. The label shows the sub-letter after the number
            // placeholder, as XXX.b.
            Assert.True(_addIn.Host.Invoke(() => AddInFixture.Control<CheckBox>(form, "CheckBox_AutoNummer").Checked));
            Assert.Equal("AB.123+T.A02=K.B.BEL.XXX.b", _addIn.Text(form, "Label_Komponentnamn"));
            _addIn.Close(form);
        }

        // ---- Rules and error paths ----

        [Fact]
        public void Create_AMissingChoiceOrReadOnlyMode_IsReportedAndNothingIsCreated()
        {
            Start();
            int components = Count();
            var form = Open("CHAOSFUNC CREATE", Create);
            // Only the area is chosen, so the warning lists the four codes still missing.
            Choose(form, "T");
            var output = Output(() => _addIn.Click(form, "Button_Ok"));
            Assert.Contains("[Warning] Välj placering, tekniskt system, tekniskt system del, komponentbeteckning. Ingen komponent skapas.", output);
            // Because nothing was created, no placement tool is active, and the host reports a
            // bare point as having no tool.
            Assert.Contains("[Host] No active tool", _addIn.Keyin("XY=1000,2000"));

            Choose(form, "T", "A02", "K", "A", "CEN");
            // With auto-numbering off and the number box empty, the check moves on to the number.
            _addIn.Set(form, "CheckBox_AutoNummer", false);
            output = Output(() => _addIn.Click(form, "Button_Ok"));
            Assert.Contains("[Warning] Välj nummer. Ingen komponent skapas.", output);

            _addIn.Set(form, "CheckBox_AutoNummer", true);
            // The finally block turns read-only off even when an assert fails, so the COPY check
            // below and later tests can write.
            try
            {
                _addIn.Keyin("CHAOSFUNC READONLY ON");
                output = Output(() => _addIn.Click(form, "Button_Ok"));
                Assert.Contains("[Warning] Chaos är skrivskyddat (CHAOSFUNC READONLY ON). Inga komponenter skapas.", output);
                Assert.Contains("[Host] No active tool", _addIn.Keyin("XY=1000,2000"));

                // Read-only turned on while the points are given.
                _addIn.Keyin("CHAOSFUNC READONLY OFF");
                // With read-only off the click is accepted and the placement tool starts.
                // Read-only is then turned on before the points are given, and no [Add] may
                // follow.
                _addIn.Click(form, "Button_Ok");
                _addIn.Keyin("CHAOSFUNC READONLY ON");
                output = _addIn.Keyin("XY=1000,2000", "XY=1010,2020", "RESET");
                Assert.DoesNotContain("[Add]", output);
            }
            finally
            {
                _addIn.Keyin("CHAOSFUNC READONLY OFF");
            }
            _addIn.Close(form);

            form = Open("CHAOSFUNC COPY", Copy);
            output = Output(() => _addIn.Click(form, "Button_Ok"));
            _addIn.Close(form);
            Assert.Contains("[Warning] Välj komponent att kopiera. Ingen komponent skapas.", output);
            // No element was placed at any step of this test, because Start gave it an empty
            // design file.
            Assert.Empty(_addIn.Host.Elements);
            Assert.Equal(components, Count());
        }

        [Fact]
        public void Create_AFixedNumberIsUsed_AndANumberOrSystemTheRegistryRefusesIsShownWithNothingPlaced()
        {
            Start();
            var form = Open("CHAOSFUNC CREATE", Create);
            Choose(form, "T", "A02", "K", "A", "CEN");
            _addIn.Set(form, "CheckBox_AutoNummer", false);
            // A three-digit number typed by hand replaces the drawn number in the label and in the
            // created component.
            _addIn.SetText(form, "TextBox_Nummer", "090");
            Assert.Equal("AB.123+T.A02=K.A.CEN.090", _addIn.Text(form, "Label_Komponentnamn"));
            var output = Place(form, 1000, 2000, 1010, 2020);
            Assert.Contains("Note level=Komponent text=\"AB.123+T.A02=K.A.CEN.090\"", output);
            Assert.Equal("090", Find(output).Metadata.Nr);

            int components = Count();
            // The service requires numbers of three characters, as
            // ErrorReply_BecomesAClientExceptionWithTheServersError shows for "12". "91" therefore
            // fails inside CreateAsync, and the error line names that function.
            _addIn.SetText(form, "TextBox_Nummer", "91");
            output = Place(form, 1100, 2000, 1110, 2020);
            Assert.Contains("[Error] *** ", output);
            Assert.Contains("(fnc CreateAsync)", output);
            Assert.DoesNotContain("[Add]", output);

            // Location B01 allows only system S; the form offers all systems.
            _addIn.Set(form, "CheckBox_AutoNummer", true);
            // The form still lists K for location B01. The service lists only S there, as
            // SystemsSubComponentsAndTypes_FollowTheNamingStandard shows, so this create also
            // fails in CreateAsync.
            Choose(form, "V", "B01", "K", "B", "BEL");
            output = Place(form, 1200, 2000, 1210, 2020);
            _addIn.Close(form);
            Assert.Contains("(fnc CreateAsync)", output);
            Assert.DoesNotContain("[Add]", output);
            // The count was taken after the 090 component, so neither refused create added a
            // component.
            Assert.Equal(components, Count());
        }

        [Fact]
        public void Create_FlagSettingsDecideTheNotesMetadataLinesAndIdFormat_AndAnEmptyValueLeavesItsLineBlank()
        {
            Start();
            // The flag settings are kept in this file under the _USTN_HOMEPREFS folder. Deleting
            // it before the test starts from the default settings. Deleting it in finally keeps
            // the lines chosen here out of later tests.
            var settings = Path.Combine(Environment.GetEnvironmentVariable("_USTN_HOMEPREFS"), "Flagsettings.json");
            File.Delete(settings);
            try
            {
                var form = Open("CHAOSFUNC CREATE", Create);
                Choose(form, "T", "A02", "K", "B", "BEL");
                _addIn.SetText(form, "TextBox_Underlittra", "a");
                _addIn.Select(form, "ComboBox_Kommun", "Stockholm");
                _addIn.SetText(form, "TextBox_Beskrivning", "Rad ett");
                // The System format is chosen, and the three metadata lines are added in this
                // order, which is the order they appear under the id.
                FlagLines(form, "RadioButton_System", "Beskrivning", "Kommun", "Underlittra");

                var output = Place(form, 1000, 2000, 1010, 2020);
                var name = Regex.Match(output, @"Komponenten (\S+) skapad i Chaos").Groups[1].Value;
                // The System format drops everything before '='. For example,
                // "AB.123+T.A02=K.B.BEL.001.a" becomes "=K.B.BEL.001.a", followed by description,
                // municipality and sub-letter.
                Assert.Contains($"text=\"{name.Substring(name.IndexOf('='))}\\nRad ett\\nStockholm\\na\"", output);
                Assert.Contains("Format=System, Metadata=[Beskrivning, Kommun, Underlittra]}", output);

                // The next component has none of the values: its lines stay blank.
                _addIn.SetText(form, "TextBox_Underlittra", "");
                // Choosing "*" as municipality leaves Kommun unset in the registry, as the last
                // assert checks.
                _addIn.Select(form, "ComboBox_Kommun", "*");
                _addIn.SetText(form, "TextBox_Beskrivning", "");
                output = Place(form, 1100, 2000, 1110, 2020);
                _addIn.Close(form);
                name = Regex.Match(output, @"Komponenten (\S+) skapad i Chaos").Groups[1].Value;
                // Each metadata line without a value is written as a single space, so the note
                // keeps one line per flag.
                Assert.Contains($"text=\"{name.Substring(name.IndexOf('='))}\\n \\n \\n \"", output);
                Assert.Null(Find(output).Metadata.Kommun);
            }
            finally
            {
                File.Delete(settings);
            }
        }

        [Fact]
        public void EditAndMatch_RefuseACopyNote()
        {
            Start();
            var form = Open("CHAOSFUNC COPY", Copy);
            Choose(form, "T", "A01", "K", "B", "BEL");
            _addIn.Select(form, "ComboBox_Komponent", "001");
            Place(form, 1000, 2000, 1010, 2020);
            _addIn.Close(form);

            // EDIT gets its two points and MATCH its single point on the copy note's text origin.
            // RESET ends each tool.
            var edit = _addIn.Keyin("CHAOSFUNC EDIT", "XY=1010,2020", "XY=1010,2020", "RESET");
            var match = _addIn.Keyin("CHAOSFUNC MATCH", "XY=1010,2020", "RESET");

            Assert.Contains("[Info] Endast texter tillhörande en Chaoskomponent är tillåtna", edit);
            Assert.Contains("[Info] Endast texter tillhörande en Chaoskomponent är tillåtna", match);
            // Neither the edit form nor the create form opened for the refused note.
            Assert.Empty(Titles().Where(t => t == Edit || t == Create));
        }

        // ---- helpers ----

        /// <summary>An empty design file, logged in, read-only off, none of these forms open.</summary>
        private void Start()
        {
            // A new file leaves Host.Elements empty, so point picks and element asserts see only
            // this test's notes.
            _addIn.Host.NewFile();
            _addIn.Host.Invoke(() =>
            {
                // ToList copies the matches first, because closing a form removes it from
                // OpenForms during the loop.
                foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Text == Create || f.Text == Copy || f.Text == Edit).ToList())
                    form.Close();
            });
            _addIn.Login();
            _addIn.Keyin("CHAOSFUNC READONLY OFF");
        }

        /// <summary>
        /// Only visible forms are counted, so a hidden form with one of these titles does not make
        /// a refused key-in look like it opened one.
        /// </summary>
        private string[] Titles() => _addIn.Host.Invoke(() => Application.OpenForms.Cast<Form>().Where(f => f.Visible).Select(f => f.Text).ToArray());

        private Form Open(string keyin, string title)
        {
            _addIn.Keyin(keyin);
            return _addIn.WaitForForm<Form>(title);
        }

        private string Output(Action action)
        {
            // Output only grows, so the length before the action marks where the action's own text
            // begins.
            int mark = _addIn.Output.Length;
            action();
            return _addIn.Output.Substring(mark);
        }

        /// <summary>Area, location, system, sub-system and type, as far as given.</summary>
        private void Choose(Form form, params string[] codes)
        {
            // The boxes are filled in this order, and fewer codes fill only the first boxes;
            // Choose(form, "T") sets the area alone. Each code is selected with a trailing space,
            // the way the items' texts begin.
            var boxes = new[] { "ComboBox_Omrade", "ComboBox_Placering", "ComboBox_TeknisktSystem", "ComboBox_TeknisktSystemDel", "ComboBox_Komponentbeteckning" };
            for (int i = 0; i < codes.Length; i++)
                _addIn.Select(form, boxes[i], codes[i] + " ");
        }

        /// <summary>The action button, then the component point and the note point; the tool is reset after.</summary>
        private string Place(Form form, double x1, double y1, double x2, double y2) => Output(() =>
        {
            // The OK click starts the placement tool. The two points then place the component and
            // the note, and RESET leaves no tool active for the next step.
            _addIn.Click(form, "Button_Ok");
            _addIn.Keyin(Xy(x1, y1), Xy(x2, y2), "RESET");
        });

        /// <summary>A component T.A02=K.A.CEN with the description and its note, through the create form.</summary>
        private IComponent CreateNote(double x1, double y1, double x2, double y2, string beskrivning)
        {
            var form = Open("CHAOSFUNC CREATE", Create);
            Choose(form, "T", "A02", "K", "A", "CEN");
            _addIn.SetText(form, "TextBox_Beskrivning", beskrivning);
            var output = Place(form, x1, y1, x2, y2);
            _addIn.Close(form);
            // Find reads the ChaosInfo id from the placement output, so the returned component is
            // the one just created.
            return Find(output);
        }

        /// <summary>
        /// Inställning flagga: adds the metadata lines through Välj Metadata and, when given, picks
        /// the id format's radio button, then OK.
        /// </summary>
        private void FlagLines(Form form, string format, params string[] names)
        {
            // The Flagga click blocks while its modal dialog is open, so it runs on a pool task.
            // The 15-second wait at the end confirms it returned after OK.
            var dialog = Task.Run(() => _addIn.Click(form, "Button_Flagga"));
            var flags = _addIn.WaitForForm<Form>("Flaginställningar");
            // The test waits until the dialog has filled its alignment label, so lines are added
            // only after the dialog has loaded its current settings.
            _addIn.Until(() => AddInFixture.Control<Label>(flags, "Label_Justering").Text.Length > 0);
            foreach (var name in names)
            {
                // Button_Add blocks on the Välj Metadata dialog in the same way, so it too runs on
                // a task that is awaited after OK.
                var add = Task.Run(() => _addIn.Click(flags, "Button_Add"));
                var metadata = _addIn.WaitForForm<Form>("Välj Metadata");
                // The test waits for the name to appear in the list before selecting it, because
                // the items are filled after the dialog shows.
                _addIn.Until(() => AddInFixture.Control<ListBox>(metadata, "ListBox_Metadata").Items.Contains(name));
                _addIn.Host.Invoke(() => AddInFixture.Control<ListBox>(metadata, "ListBox_Metadata").SelectedItem = name);
                _addIn.Click(metadata, "Button_Ok");
                Assert.True(add.Wait(15000));
            }
            if (format != null)
                _addIn.Host.Invoke(() => AddInFixture.Control<RadioButton>(flags, format).Checked = true);
            _addIn.Click(flags, "Button_Ok");
            Assert.True(dialog.Wait(15000));
        }

        /// <summary>
        /// The async registry call runs on a pool thread and is blocked on there, away from the
        /// test thread. The result is the number of components on object 1 with read permission.
        /// </summary>
        private int Count() => Task.Run(() => _addIn.Registry.Component.Components.GetAsync(Permission.Read, objectId: 1)).GetAwaiter().GetResult().Count();

        /// <summary>The registry component whose id the output's last ChaosInfo names.</summary>
        private IComponent Find(string output) =>
            _addIn.Find(int.Parse(Regex.Matches(output, @"KomponentID=(\d+)").Cast<Match>().Last().Groups[1].Value));
    }
}
