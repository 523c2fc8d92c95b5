/*
 * Drives the add-in end to end through key-ins, form controls and message-box answers, then checks
 * the results in two places: the note cells and dimension leaders of the active model, which are
 * read on the host thread, and the component records fetched back from the registry. Every test
 * begins with Start, which opens a new design file and logs in. Most tests create their own
 * components at separate east coordinates, so tests sharing the fixture collection don't meet each
 * other's notes. Helpers convert between the registry's north-in-X, east-in-Y order and drawing
 * coordinates, and between model values and master units by dividing by 1000. Registry calls run
 * on the thread pool and are waited on synchronously, while form controls are touched only inside
 * the host's Invoke.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Bentley.DgnPlatformNET;
using Bentley.DgnPlatformNET.Elements;
using Bentley.GeometryNET;
using Bratenix.Chaos.WebServices.Service.Api.Model.Component;
using Bratenix.Chaos.WebServices.Service.Api.Model.Security;
using Xunit;
using static Chaosfunc.Tests.AddIn.AddInFixture;

namespace Chaosfunc.Tests.AddIn
{
    /// <summary>
    /// Loading, listing, synchronizing, deleting and moving components (LOAD, LIST, SYNCHRONIZE,
    /// DELETE, MOVE), the element-changed, selection-changed and file-save handlers, through the
    /// host's key-in dispatch against the stand-in service; then the rules and error paths they
    /// rest on. Components that a test changes are its own, created in the registry at its own
    /// place (east, north in master units; the registry keeps north in X and east in Y).
    /// </summary>
    [Collection("AddIn")]
    public class MaintenanceTests
    {
        /// <summary>
        /// Fixture shared by the whole collection; its Output, Host and Registry carry state from
        /// one test to the next.
        /// </summary>
        private readonly AddInFixture _addIn;

        /// <summary>
        /// xUnit passes in the collection fixture.
        /// </summary>
        public MaintenanceTests(AddInFixture addIn)
        {
            _addIn = addIn;
        }

        // ---- The jobs ----

        [Fact]
        public void Load_InAFenceWithTheChosenStatuses_PlacesOneNotePerComponent()
        {
            Start();
            var inDrift = Create(400000, 6700000, 1);
            var planned = Create(400040, 6700030, 2);
            // Status 3 is not among the statuses checked below, so this component must not get a
            // note.
            Create(400080, 6700060, 3); // scrapped
            var form = OpenLoad();
            // Output only grows, so the text after this mark belongs to the next click alone.
            int mark = _addIn.Output.Length;
            _addIn.Click(form, "Button_Ok");
            // Without a fence, OK only reports and places nothing.
            Assert.Contains("[Info] Detta kommande kräver ett fence", _addIn.Output.Substring(mark));
            Assert.Empty(Notes());

            Fence(399990, 6699990, 400100, 6700100);
            // Original components get the Komponent level and the ChaosInfo item; in-drift is
            // already checked, so adding planned lets status 2 through.
            _addIn.Set(form, "CheckBox_SkapaOriginalKomponenter", true);
            _addIn.Set(form, "CheckBox_Planerad", true);
            _addIn.Click(form, "Button_Ok");
            _addIn.Close(form);

            var notes = Notes();
            // Sorted so the comparison does not depend on placement order.
            Assert.Equal(new[] { Name(inDrift), Name(planned) }, notes.Select(n => n.Name).OrderBy(n => n));
            Assert.All(notes, n => Assert.Equal("Komponent", n.Level));
            Assert.All(notes, n => Assert.True(n.HasChaosInfo));
            // The leader starts at the component's east, north position at elevation 0, although
            // the registry stores north in X.
            Assert.Equal(new DPoint3d(400000, 6700000, 0), notes.Single(n => n.Name == Name(inDrift)).Start);
        }

        [Fact]
        public void List_ShowsTheComponentNotesOfTheFile_AndSelectingOneZoomsToIt()
        {
            Start();
            _addIn.Keyin("CHAOSFUNC TEST 2", "RESET");
            _addIn.Keyin("CHAOSFUNC LIST");
            var form = _addIn.WaitForForm<ListComponentsForm>();
            var list = AddInFixture.Control<ListBox>(form, "ListBox_Komponenter");
            // Both list texts and the count label are read on the UI thread.
            Assert.Equal(new[] { "AAAA=BBBBB0001", "AAAA=BBBBB0002" }, _addIn.Host.Invoke(() => list.Items.Cast<object>().Select(i => i.ToString()).ToArray()));
            Assert.Equal("(2)", _addIn.Text(form, "Label_Antal"));

            // Setting the index on the UI thread runs the list's selection handler.
            _addIn.Host.Invoke(() => list.SelectedIndex = 1);
            var note = Notes()[1];
            var view = View();
            // The view must contain the note origin and be narrower than 200 master units, which
            // shows it zoomed in on the note.
            Assert.True(view.Low.X < note.Origin.X && note.Origin.X < view.High.X && view.Low.Y < note.Origin.Y && note.Origin.Y < view.High.Y);
            Assert.True(view.High.X - view.Low.X < 200);
            Assert.Equal(1, _addIn.Host.Invoke(() => SelectionSetManager.NumSelected()));
            _addIn.Close(form);
        }

        [Fact]
        public void Synchronize_ChecksViewFenceAndFile_ThenWritesMovedPositionsAndDeletesOrphanNotes()
        {
            Start();
            var moved = Create(401000, 6700000);
            var gone = Create(401040, 6700000);
            var kept = Create(401080, 6700000);
            // Loads all three as originals, so each gets a note and a leader at its registry
            // position.
            LoadOriginals(400990, 6699990, 401090, 6700010);
            // The registry position of one component no longer matches its note; another component is gone;
            // a third has another elevation than its note, which is no move.
            Run(() => moved.UpdatePosition(6700004, 401003, 0));
            Run(() => gone.Delete());
            Run(() => kept.UpdatePosition(6700000, 401080, 5));

            // FIT VIEW puts every note in the view, so view method 0 sees all three.
            _addIn.Keyin("CHAOSFUNC SYNCHRONIZE", "FIT VIEW");
            var form = _addIn.WaitForForm<SynchronizeForm>();
            // Only the moved one is listed; kept's elevation change does not count, and gone does
            // not show up as a deleted component.
            Assert.Equal(new[] { Name(moved) }, CheckFile(form, 0));
            Assert.Empty(Items(form, "ListBox_Borttagna"));
            Fence(400990, 6699990, 401090, 6700010);
            // The fence method gives the same moved list.
            Assert.Equal(new[] { Name(moved) }, CheckFile(form, 1));
            // The whole-file method first raises a Varning box, answered OK here, and only this
            // method lists the gone component.
            Assert.Equal(new[] { Name(moved) }, CheckFile(form, 2, DialogResult.OK));
            Assert.Equal(new[] { Name(gone) }, Items(form, "ListBox_Borttagna"));

            _addIn.Set(form, "CheckBox_UtforFlyttade", true);
            _addIn.Set(form, "CheckBox_UtforBorttagna", true);
            int mark = _addIn.Output.Length;
            _addIn.Click(form, "Button_Synkronisera");
            _addIn.Close(form);

            var back = _addIn.Find(moved.Id);
            // Synchronizing wrote the note's position back, so the registry is at north 6700000,
            // east 401000 again.
            Assert.Equal((6700000d, 401000d, 0d), (back.Metadata.X, back.Metadata.Y, back.Metadata.Z));
            // Kept's elevation 5 is not touched.
            Assert.Equal(5d, _addIn.Find(kept.Id).Metadata.Z);
            Assert.Equal(new[] { Name(moved), Name(kept) }, Notes().Select(n => n.Name));
            // Two [Delete] lines are logged, and two dimension leaders remain, one for each
            // surviving note.
            Assert.Equal(2, _addIn.Output.Substring(mark).Split('\n').Count(l => l.StartsWith("[Delete] ")));
            Assert.Equal(2, _addIn.Host.Elements.Count(e => e.TypeName == "Dimension"));
        }

        [Fact]
        public void Delete_DeletesInTheModelInChaosOrBoth_AsTheKeptToolSettingsSay()
        {
            Start();
            var inModel = Create(402000, 6700000);
            var inChaos = Create(402100, 6700000);
            var both = Create(402200, 6700000);
            LoadOriginals(401990, 6699990, 402210, 6700010);

            // The tool opens its settings form; DeleteSettings waits for it.
            _addIn.Keyin("CHAOSFUNC DELETE");
            DeleteSettings(inModel: true, inChaos: false);
            // The first pick chooses the note and the second accepts it; with model only, the
            // registry keeps the component.
            _addIn.Keyin(Pick(Note(inModel)), Pick(Note(inModel)));
            Assert.NotNull(_addIn.Find(inModel.Id));
            Assert.DoesNotContain(Name(inModel), Notes().Select(n => n.Name));

            // The tool starts over after each component; its new settings window shows the kept settings.
            var form = _addIn.WaitForForm<DeleteComponentForm>();
            // The new settings window still has "delete in registry" unchecked from the previous
            // round.
            Assert.False(_addIn.Host.Invoke(() => AddInFixture.Control<CheckBox>(form, "CheckBox_DeleteInChaos").Checked));
            DeleteSettings(inModel: false, inChaos: true);
            _addIn.Keyin(Pick(Note(inChaos)), Pick(Note(inChaos)));
            // With registry only, the component is gone but its note stays.
            Assert.Null(_addIn.Find(inChaos.Id));
            Assert.Contains(Name(inChaos), Notes().Select(n => n.Name));

            DeleteSettings(inModel: true, inChaos: true);
            _addIn.Keyin(Pick(Note(both)), Pick(Note(both)));
            Assert.Null(_addIn.Find(both.Id));
            Assert.Equal(new[] { Name(inChaos) }, Notes().Select(n => n.Name));
            // The single dimension left is inChaos's leader.
            Assert.Single(_addIn.Host.Elements.Where(e => e.TypeName == "Dimension"));
            // A new file also ends the running delete tool.
            _addIn.Host.NewFile();
        }

        [Fact]
        public void Move_PickALeaderThenANewPoint_TheComponentStandsThereInDrawingAndRegistry()
        {
            Start();
            var component = Create(403000, 6700000);
            LoadOriginals(402990, 6699990, 403010, 6700010);
            var before = Note(component);

            // The first point is on the leader start at the component's position, and the second
            // is its new place.
            var output = _addIn.Keyin("CHAOSFUNC MOVE", Xy(403000, 6700000), Xy(402950, 6699900));
            Assert.DoesNotContain("[Error]", output);
            var after = Note(component);
            Assert.Equal(new DPoint3d(402950, 6699900, 0), after.Start);
            // Only the leader start moves; the note text stays where it was.
            Assert.Equal(before.Origin, after.Origin);
            Assert.True(after.HasChaosInfo);
            Assert.Single(Notes());
            var back = _addIn.Find(component.Id);
            // Registry X is north 6699900 and Y is east 402950.
            Assert.Equal((6699900d, 402950d), (back.Metadata.X, back.Metadata.Y));
            _addIn.Host.NewFile();
        }

        [Fact]
        public void ElementChanged_ModifyingALeaderMovesTheComponent_DeletingANoteDeletesIt()
        {
            Start();
            var moved = Create(404000, 6700000);
            var deleted = Create(404100, 6700000);
            LoadOriginals(403990, 6699990, 404110, 6700010);

            // Dragging the leader start by 3 east and 4 north runs the element-changed handler,
            // which updates the registry.
            Assert.Contains("[Info] Komponenten uppdaterad...", _addIn.Keyin("MODIFY ELEMENT", Xy(404000, 6700000), Xy(404003, 6700004)));
            var back = _addIn.Find(moved.Id);
            Assert.Equal((6700004d, 404003d), (back.Metadata.X, back.Metadata.Y));

            // Deleting a note deletes its component in the registry.
            Assert.Contains("[Info] Komponenten " + Name(deleted) + " raderad i Chaos", _addIn.Keyin("DELETE ELEMENT", Pick(Note(deleted))));
            Assert.Null(_addIn.Find(deleted.Id));
            // RESET ends the DELETE ELEMENT tool.
            _addIn.Keyin("RESET");
        }

        [Fact]
        public void FileDesign_AsksWhetherAllIsSynchronized_AndSavesWhateverTheAnswer()
        {
            Start();
            foreach (var answer in new[] { DialogResult.OK, DialogResult.Cancel })
            {
                int mark = _addIn.Output.Length;
                // Started asynchronously because the save waits on a message box.
                var save = _addIn.Host.KeyinAsync("FILEDESIGN");
                // AnswerMessageBox returns the box's title.
                Assert.Equal("Warning", _addIn.AnswerMessageBox(answer));
                Assert.True(save.Wait(15000));
                var lines = _addIn.Output.Substring(mark).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                // Exactly two non-empty lines, the second reporting the save, whether the answer
                // was OK or Cancel.
                Assert.Equal(2, lines.Length);
                Assert.StartsWith("[File] Saved ", lines[1]);
            }
        }

        // ---- Load: copies, marking and the query's filters ----

        [Fact]
        public void Load_AsCopies_PutsNotesWithoutIdsOnKomponentkopia_AndMarksThemWhenAsked()
        {
            Start();
            var component = Create(405000, 6700000);
            var form = OpenLoad();
            Fence(404990, 6699990, 405010, 6700010);
            // Without the original-components box the notes are copies; the marking box puts the
            // new notes in a selection set.
            _addIn.Set(form, "CheckBox_MarkeraNyaKomponenter", true);
            _addIn.Click(form, "Button_Ok");
            _addIn.Close(form);

            var note = Assert.Single(Notes());
            // A copy gets the Komponentkopia level and no ChaosInfo item.
            Assert.Equal((Name(component), "Komponentkopia", false), (note.Name, note.Level, note.HasChaosInfo));
            Assert.Equal(1, _addIn.Host.Invoke(() => SelectionSetManager.NumSelected()));
            // The add-in's own flag follows the selection set.
            Assert.True(Globals.IsSelectionSet);
            // A new file clears the selection.
            _addIn.Host.NewFile();
        }

        [Fact]
        public void Load_FiltersBySystemOwnerTunnelAndScrappedStatus()
        {
            Start();
            // Register data: 1 and 2 are K.B.BEL (2 owned by PROJ, planned), 3 is K.A.CEN in a tunnel document,
            // 4 is scrapped.
            const string one = "AB.123+T.A01=K.B.BEL.001", two = "AB.123+T.A01=K.B.BEL.002", three = "AB.123+T.A02=K.A.CEN.001", four = "AB.123+V.B01=S.N.SW.001";
            // Planned and tunnel together give 1, 2 and 3, but not the scrapped 4.
            var loaded = LoadData(form =>
            {
                _addIn.Set(form, "CheckBox_Planerad", true);
                _addIn.Set(form, "CheckBox_includeTunnel", true);
            });
            Assert.Contains(one, loaded);
            Assert.Contains(two, loaded);
            Assert.Contains(three, loaded);
            Assert.DoesNotContain(four, loaded);

            // Without the tunnel box, 3 drops out.
            loaded = LoadData(form => _addIn.Set(form, "CheckBox_Planerad", true));
            Assert.Contains(one, loaded);
            Assert.DoesNotContain(three, loaded);

            // Technical system K, part A leaves only 3.
            loaded = LoadData(form =>
            {
                _addIn.Set(form, "CheckBox_Planerad", true);
                _addIn.Set(form, "CheckBox_includeTunnel", true);
                _addIn.Select(form, "ComboBox_TeknisktSystem", "K ");
                _addIn.Select(form, "ComboBox_TeknisktSystemDel", "A ");
            });
            Assert.Contains(three, loaded);
            Assert.DoesNotContain(one, loaded);

            // Owner PROJ leaves only 2.
            loaded = LoadData(form =>
            {
                _addIn.Set(form, "CheckBox_Planerad", true);
                _addIn.Select(form, "ComboBox_Agare", "PROJ,");
            });
            Assert.Contains(two, loaded);
            Assert.DoesNotContain(one, loaded);

            // In drift off and scrapped on leaves only 4.
            loaded = LoadData(form =>
            {
                _addIn.Set(form, "CheckBox_IDrift", false);
                _addIn.Set(form, "CheckBox_Skrotad", true);
            });
            Assert.Equal(new[] { four }, loaded);
        }

        [Fact]
        public void Load_OverAVeryLargeFence_AsksFirst_AndCancelLoadsNothing()
        {
            Start();
            var form = OpenLoad();
            // A fence 10000 by 10000 master units, large enough to trigger the warning.
            Fence(140000, 6570000, 150000, 6580000);
            // Clicked on a task because the warning box blocks the click.
            var click = Task.Run(() => _addIn.Click(form, "Button_Ok"));
            Assert.Equal("Varning", _addIn.AnswerMessageBox(DialogResult.Cancel));
            Assert.True(click.Wait(15000));
            // Cancel places no elements at all, and OK is enabled again afterwards.
            Assert.Empty(_addIn.Host.Elements);
            Assert.True(_addIn.Host.Invoke(() => AddInFixture.Control<Button>(form, "Button_Ok").Enabled));
            _addIn.Close(form);
        }

        // ---- Synchronize: method, warnings and failures ----

        [Fact]
        public void Synchronize_FenceWithoutAFence_IsReported_AndCancellingTheFileCheckListsNothing()
        {
            Start();
            _addIn.Keyin("CHAOSFUNC TEST 1", "RESET");
            _addIn.Keyin("CHAOSFUNC SYNCHRONIZE");
            var form = _addIn.WaitForForm<SynchronizeForm>();
            int mark = _addIn.Output.Length;
            // The fence method without a fence reports an error and lists nothing.
            Assert.Empty(CheckFile(form, 1));
            Assert.Contains("[Error] Det finns inget fence definierat", _addIn.Output.Substring(mark));

            // Cancelling the whole-file warning lists neither moved nor deleted components.
            Assert.Empty(CheckFile(form, 2, DialogResult.Cancel));
            Assert.Empty(Items(form, "ListBox_Borttagna"));
            _addIn.Close(form);
        }

        [Fact]
        public void Synchronize_NotesOfTwoLocations_AreFoundInTheRegistry_NotListedAsGone()
        {
            // The common start of the note names (here "AB.123+T.A0") ends inside a part of the id.
            Start();
            // keep leaves the loaded notes in the file for the check below.
            LoadData(form =>
            {
                _addIn.Set(form, "CheckBox_Planerad", true);
                _addIn.Set(form, "CheckBox_includeTunnel", true);
            }, keep: true);
            _addIn.Keyin("CHAOSFUNC SYNCHRONIZE");
            var form = _addIn.WaitForForm<SynchronizeForm>();
            // With the OK answer, no note of the two locations counts as moved or deleted.
            Assert.Empty(CheckFile(form, 2, DialogResult.OK));
            Assert.Empty(Items(form, "ListBox_Borttagna"));
            _addIn.Close(form);
            _addIn.Host.NewFile();
        }

        // ---- Delete: what may be picked, failures, selection set, read-only ----

        [Fact]
        public void Delete_RefusesElementsWithoutChaosInfo_AndKeepsTheNoteWhenTheRegistryDeleteFails()
        {
            const string refused = "AB.123+T.A02=K.A.CEN.001"; // owned by EL, where anna may not write
            Start();
            var gone = Create(407000, 6700000);
            // Loads the register-data component that the logged-in user may not delete; the tunnel
            // box is needed because its document is a tunnel one.
            LoadOriginals(144190, 6577090, 144210, 6577110, form => _addIn.Set(form, "CheckBox_includeTunnel", true));
            LoadOriginals(406990, 6699990, 407010, 6700010);
            Run(() => gone.Delete());

            _addIn.Keyin("CHAOSFUNC DELETE");
            DeleteSettings(inModel: true, inChaos: true);
            // A point on the leader start is refused, and so is anything that is not a component's
            // line.
            var output = _addIn.Keyin(Xy(407000, 6700000));
            Assert.Contains("[Info] Endast linjer tillhörande en Chaoskomponent är tillåtna", output);
            // The gone component's registry delete fails with an error.
            output = _addIn.Keyin(Pick(Note(gone)), Pick(Note(gone)));
            Assert.Contains("[Error] Kunde inte radera komponenten " + Name(gone) + " i Chaos", output);
            var note = Notes().Single(n => n.Name == refused);
            // The refused one fails through an exception from the registry call.
            output += _addIn.Keyin(Pick(note), Pick(note));
            Assert.Contains("Exception occurred when calling Chaos (DeleteComponent).", output);
            Assert.Contains("[Error] Kunde inte radera komponenten " + refused + " i Chaos", output);
            // With no successful registry delete, neither note is removed, although model delete
            // is on.
            Assert.DoesNotContain("[Delete]", output);
            Assert.Equal(2, Notes().Count);
            _addIn.Host.NewFile();
        }

        [Fact]
        public void Delete_TakesASelectionSetWithoutAccept_AndInReadOnlyDeletesOnlyTheDrawing()
        {
            Start();
            var selected = Create(408000, 6700000);
            var readOnly = Create(408100, 6700000);
            LoadOriginals(407990, 6699990, 408110, 6700010);

            // The note is selected before the tool starts, so the tool works on the selection set.
            _addIn.Keyin("CHOOSE ELEMENT", Pick(Note(selected)), "CHAOSFUNC DELETE");
            DeleteSettings(inModel: true, inChaos: true);
            // Any data point accepts; the selected component is deleted from both registry and
            // drawing.
            _addIn.Keyin(Xy(0, 0));
            Assert.Null(_addIn.Find(selected.Id));
            Assert.Equal(new[] { Name(readOnly) }, Notes().Select(n => n.Name));

            try
            {
                // In read-only mode the delete removes only the drawing; the registry keeps the
                // component.
                _addIn.Keyin("CHAOSFUNC READONLY ON");
                _addIn.Keyin(Pick(Note(readOnly)), Pick(Note(readOnly)));
                Assert.Empty(Notes());
                Assert.NotNull(_addIn.Find(readOnly.Id));
            }
            finally
            {
                // Reset in finally so a failed assertion cannot leave later tests in read-only
                // mode.
                Globals.ChaosReadOnly = false;
                _addIn.Host.NewFile();
            }
        }

        // ---- Move: what may be picked, a component gone from the registry ----

        [Fact]
        public void Move_RefusesANote_AndReportsAComponentGoneFromTheRegistry()
        {
            Start();
            var gone = Create(409000, 6700000);
            LoadOriginals(408990, 6699990, 409010, 6700010);
            Run(() => gone.Delete());

            // Picking note text instead of a leader is refused.
            var output = _addIn.Keyin("CHAOSFUNC MOVE", Pick(Note(gone)));
            Assert.Contains("[Info] Endast annoteringslinjer är tillåtna", output);
            // The registry update fails for the deleted component and is reported.
            output = _addIn.Keyin(Xy(409000, 6700000), Xy(408950, 6699900));
            Assert.Contains("[Error] Förflyttningen av komponenten " + Name(gone) + " misslyckades.", output);
            // The leader start has still moved in the drawing.
            Assert.Equal(new DPoint3d(408950, 6699900, 0), Note(gone).Start);
            _addIn.Host.NewFile();
        }

        // ---- Element and selection events ----

        [Fact]
        public void ElementChanged_WhileASelectionSetIsActive_NothingIsSynchronized()
        {
            Start();
            var selected = Create(410000, 6700000);
            var component = Create(410100, 6700000);
            LoadOriginals(409990, 6699990, 410110, 6700010);
            // Selecting a note activates a selection set, and the element handlers then skip
            // registry work.
            _addIn.Keyin("CHOOSE ELEMENT", Pick(Note(selected)));
            Assert.True(Globals.IsSelectionSet);

            var output = _addIn.Keyin("MODIFY ELEMENT", Xy(410100, 6700000), Xy(410103, 6700004), "DELETE ELEMENT", Pick(Note(component)));
            // Both the modify and the delete produce the warning, once each.
            Assert.Equal(2, output.Split('\n').Count(l => l.StartsWith("[Warning] Chaosoperationer utförs inte när ett selection set är aktivt. (Balloon)")));
            var back = _addIn.Find(component.Id);
            // The registry position is unchanged.
            Assert.Equal((6700000d, 410100d), (back.Metadata.X, back.Metadata.Y));
            _addIn.Host.NewFile();
            // A new file clears the selection-set flag.
            Assert.False(Globals.IsSelectionSet);
        }

        [Fact]
        public void ElementChanged_DeletingALeaderKeepsTheComponent_DeletingTheNoteOfAGoneOneIsReported()
        {
            Start();
            var leaderDeleted = Create(411000, 6700000);
            var gone = Create(411100, 6700000);
            LoadOriginals(410990, 6699990, 411110, 6700010);

            // Deleting only a leader leaves the component in the registry.
            _addIn.Keyin("DELETE ELEMENT", Xy(411000, 6700000));
            Assert.NotNull(_addIn.Find(leaderDeleted.Id));

            Run(() => gone.Delete());
            // The delete tool is still running; deleting the note of a component already gone
            // reports an error.
            Assert.Contains("[Error] Kunde inte radera komponenten " + Name(gone) + " i databasen", _addIn.Keyin(Pick(Note(gone))));
            _addIn.Host.NewFile();
        }

        // ---- helpers ----

        /// <summary>An empty design file, logged in, no tool active.</summary>
        private void Start()
        {
            _addIn.Host.NewFile();
            _addIn.Login();
        }

        /// <summary>
        /// Runs the work on the thread pool and blocks until it finishes; GetResult rethrows the
        /// task's own exception, not an AggregateException.
        /// </summary>
        private static void Run(Action action) => Task.Run(action).GetAwaiter().GetResult();

        private static void Run(Func<Task> action) => Task.Run(action).GetAwaiter().GetResult();

        private static T Run<T>(Func<Task<T>> func) => Task.Run(func).GetAwaiter().GetResult();

        /// <summary>A new component AB.123+V.B01=S.N.SW.nnn at the point, with the status.</summary>
        private IComponent Create(double east, double north, int status = 1)
        {
            // Object 1, with parts V, B01, S, N and SW, matching the name in the summary.
            var created = Run(() => _addIn.Registry.Component.Components.CreateAsync(1, "V", "B01", "S", "N", "SW", null, null));
            // Fetched again with write permission so the metadata can be changed and saved.
            var component = Run(() => _addIn.Registry.Component.Components.GetAsync(Permission.Write, objectId: 1, componentId: created.Id)).Single();
            // The registry keeps north in X and east in Y, so the two arguments swap places here.
            component.Metadata.X = north;
            component.Metadata.Y = east;
            component.Metadata.Z = 0;
            component.Metadata.KomponentStatus = status;
            // Nothing reaches the registry until Save.
            Run(() => component.Save());
            return component;
        }

        private static string Name(IComponent component) => component.Metadata.KomponentNamn;

        /// <summary>
        /// A block fence from two opposite corners, in master units.
        /// </summary>
        private void Fence(double x1, double y1, double x2, double y2) => _addIn.Keyin("PLACE FENCE BLOCK", Xy(x1, y1), Xy(x2, y2));

        /// <summary>CHAOSFUNC LOAD's form, its lists on the first object and no filter (they are kept between runs).</summary>
        private LoadComponentsForm OpenLoad()
        {
            _addIn.Keyin("CHAOSFUNC LOAD");
            var form = _addIn.WaitForForm<LoadComponentsForm>();
            _addIn.Host.Invoke(() =>
            {
                // Each list is reset to its first entry, since the form keeps earlier choices.
                AddInFixture.Control<ComboBox>(form, "ComboBox_Anlaggning").SelectedIndex = 0;
                AddInFixture.Control<ComboBox>(form, "ComboBox_TeknisktSystem").SelectedIndex = 0;
                AddInFixture.Control<ComboBox>(form, "ComboBox_Komponentbeteckning").SelectedIndex = 0;
                AddInFixture.Control<ComboBox>(form, "ComboBox_Agare").SelectedIndex = 0;
            });
            return form;
        }

        /// <summary>Loads the components in the block as original components (status I drift, unless set up otherwise).</summary>
        private void LoadOriginals(double x1, double y1, double x2, double y2, Action<Form> setUp = null)
        {
            var form = OpenLoad();
            Fence(x1, y1, x2, y2);
            _addIn.Set(form, "CheckBox_SkapaOriginalKomponenter", true);
            // setUp runs after the original-components box is set and before OK, so it can
            // override the defaults.
            setUp?.Invoke(form);
            _addIn.Click(form, "Button_Ok");
            _addIn.Close(form);
        }

        /// <summary>Loads the register data's components of object 1 into an empty file; returns the note names.</summary>
        private string[] LoadData(Action<Form> setUp, bool keep = false)
        {
            // A new file first, so the names come only from this load.
            _addIn.Host.NewFile();
            var form = OpenLoad();
            // This fence covers the register data's components.
            Fence(143700, 6576400, 145100, 6578100);
            _addIn.Set(form, "CheckBox_SkapaOriginalKomponenter", true);
            setUp(form);
            _addIn.Click(form, "Button_Ok");
            _addIn.Close(form);
            var names = Notes().Select(n => n.Name).ToArray();
            if (!keep)
                _addIn.Host.NewFile();
            return names;
        }

        private sealed class NoteInfo
        {
            /// <summary>
            /// Name is the first line of the note's first text part.
            /// </summary>
            public string Name, Level;
            public bool HasChaosInfo;
            public DPoint3d Start, Origin; // leader start (component position) and note origin, master units
        }

        /// <summary>
        /// Divides every coordinate by 1000: 400000000 becomes 400000.
        /// </summary>
        private static DPoint3d Master(DPoint3d uor) => new DPoint3d(uor.X / 1000, uor.Y / 1000, uor.Z / 1000);

        /// <summary>The notes of the active model, in the order they were added.</summary>
        private List<NoteInfo> Notes() => _addIn.Host.Invoke(() => _addIn.Host.Elements.OfType<NoteCellHeaderElement>().Select(note =>
        {
            var start = new DPoint3d();
            // Point 0 of the note's one dependent dimension is the leader start; with no dimension
            // it stays at 0, 0, 0, and more than one throws.
            note.GetDependants().OfType<DimensionElement>().SingleOrDefault()?.ExtractPoint(ref start, 0);
            note.GetSnapOrigin(out DPoint3d origin);
            return new NoteInfo
            {
                Name = note.GetTextPart(note.GetTextPartIds(default(TextQueryOptions))[0]).ToString().Split('\n')[0],
                Level = note.GetLevelName(),
                HasChaosInfo = note.HasItemTypeAttached("ChaosInfo"),
                Start = Master(start),
                Origin = Master(origin),
            };
        }).ToList());

        /// <summary>
        /// Throws unless exactly one note has the component's name.
        /// </summary>
        private NoteInfo Note(IComponent component) => Notes().Single(n => n.Name == Name(component));

        /// <summary>A point on the note's text, clear of its leader.</summary>
        private static string Pick(NoteInfo note) => Xy(note.Origin.X + 2, note.Origin.Y);

        private void DeleteSettings(bool inModel, bool inChaos)
        {
            // Waits for the tool's settings form before setting its boxes.
            var form = _addIn.WaitForForm<DeleteComponentForm>();
            _addIn.Set(form, "CheckBox_DeleteInModel", inModel);
            _addIn.Set(form, "CheckBox_DeleteInChaos", inChaos);
        }

        /// <summary>The active view's range in master units.</summary>
        private DRange3d View() => _addIn.Host.Invoke(() =>
        {
            var info = Bentley.MstnPlatformNET.Session.GetActiveViewport().GetViewInformation();
            // The view origin is its low corner, and Delta is its extent, also divided by 1000.
            var low = Master(info.Origin);
            return new DRange3d { Low = low, High = new DPoint3d(low.X + info.Delta.X / 1000, low.Y + info.Delta.Y / 1000, 0) };
        });

        private string[] Items(Form form, string listBox) =>
            _addIn.Host.Invoke(() => AddInFixture.Control<ListBox>(form, listBox).Items.Cast<object>().Select(i => i.ToString()).ToArray());

        /// <summary>Kontrollera fil with the method (0 Vy, 1 Fence, 2 Hela filen); returns the moved list.</summary>
        private string[] CheckFile(Form form, int method, DialogResult? warning = null)
        {
            // The method index is set on the UI thread before the click.
            _addIn.Host.Invoke(() => AddInFixture.Control<ComboBox>(form, "ComboBox_CheckMethod").SelectedIndex = method);
            // Clicked on a task because the whole-file method blocks on a message box.
            var click = Task.Run(() => _addIn.Click(form, "Button_CheckFile"));
            if (warning != null)
                Assert.Equal("Varning", _addIn.AnswerMessageBox(warning.Value));
            // Waits up to 15 seconds for the check to finish.
            Assert.True(click.Wait(15000));
            return Items(form, "ListBox_Flyttade");
        }
    }
}
