/*
 * Exercises the behaviour editor's main window through its real controls: each test builds and
 * shows a fresh MainForm, selects tree nodes and list items, clicks buttons, then checks both the
 * visible controls and the routine data in eventsSoloCombatAll. Routines are compared as lists of
 * chunk ids, where Evasive Shake is 14, Evasive Spiral 15, Evasive Loop 16, Target Shields 36,
 * Skill Execute 90, Call Reinforcements 8 and GoTo Nearest Friendly Station 0. Save and load tests
 * write temporary files and delete them at the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace BehaviorEditor.Tests
{
    // Drives the shown MainForm as a user does: picks tree nodes and list items, clicks buttons.
    public class MainFormTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance of this class for each test, so every test starts from an
        /// unedited form with no routines.
        /// </summary>
        private readonly MainForm form = new MainForm();

        public MainFormTests()
        {
            // Show runs MainForm_Load
            form.Show();
        }

        public void Dispose()
        {
            // Runs after each test, so the shown window does not outlive it.
            form.Dispose();
        }

        private T Find<T>(string name) where T : Control
        {
            // Searches child controls at every depth and takes the first match; an unknown name
            // throws an index error and a control of another type throws a cast error.
            return (T)form.Controls.Find(name, true)[0];
        }

        private TreeView Tree { get { return Find<TreeView>("TV_events"); } }
        private ListBox AllChunks { get { return Find<ListBox>("LB_allChunks"); } }
        private ListBox UsedChunks { get { return Find<ListBox>("LB_usedChunks"); } }
        private string Description { get { return Find<TextBox>("TB_description").Text; } }
        private string RoutineHeader { get { return Find<GroupBox>("GB_routine").Text; } }

        private void Press(string button)
        {
            Find<Button>(button).PerformClick();
        }

        // picks an event node, or with a routine index that routine's node
        private void Pick(string eventName, int routine = -1)
        {
            // Only top-level nodes are events; a routine index selects a child node, where index 0
            // is shown as Routine_1. An unknown event name leaves the selection unchanged, and a
            // routine index that is too large throws.
            foreach (TreeNode tn in Tree.Nodes)
            {
                if (tn.Text == eventName)
                    Tree.SelectedNode = routine < 0 ? tn : tn.Nodes[routine];
            }
        }

        // picks each chunk in "Available chunks" and presses "+"
        private void Add(params string[] chunks)
        {
            foreach (string chunk in chunks)
            {
                // IndexOf gives -1 for a name not in the list, which clears the selection, so the
                // following press adds nothing.
                AllChunks.SelectedIndex = AllChunks.Items.IndexOf(chunk);
                Press("BTN_Add");
            }
        }

        /// <summary>
        /// Reads the form's event data, not the tree, and returns each routine's chunk ids in
        /// stored order. An unknown event, or one with no routines, gives an empty list.
        /// </summary>
        private List<List<int>> Routines(string eventName)
        {
            List<List<int>> all = new List<List<int>>();
            foreach (Event ev in form.eventsSoloCombatAll)
            {
                if (ev.name == eventName)
                    foreach (Routine rt in ev.routines)
                        all.Add(rt.chunks);
            }
            return all;
        }

        private static List<int> Ids(params int[] ids)
        {
            return new List<int>(ids);
        }

        private static string[] Items(ListBox lb)
        {
            string[] items = new string[lb.Items.Count];
            // Copies into a string array, so every list item must be a string.
            lb.Items.CopyTo(items, 0);
            return items;
        }

        [Fact]
        public void StartListsEventsAndCatalogueAndSelectsFirstEvent()
        {
            Assert.Equal("BEHAVIOR EDITOR\t - \t(New)", form.Text);
            // The tree holds 24 events, and the first one, OnNoticeEnemy, starts out selected.
            Assert.Equal(24, Tree.Nodes.Count);
            Assert.Equal("OnNoticeEnemy", form.selectedEvent);
            Assert.Equal(form.eventsSoloCombatAll[0].description, Description);
            // catalogue order, across the gaps in the ids
            Assert.Equal(form.chunksSoloCombatAll.Count, AllChunks.Items.Count);
            // Positions 6 and 7 are listed next to each other although Call Reinforcements has id
            // 8, so the list position and the catalogue index differ from this point on.
            Assert.Equal("GoTo Nearest Friendly Platform", AllChunks.Items[6]);
            Assert.Equal("Call Reinforcements", AllChunks.Items[7]);
            Assert.Equal("Skill Execute", AllChunks.Items[AllChunks.Items.Count - 1]);
        }

        [Fact]
        public void BrowseShowsEventDescriptionThenRoutineChunks()
        {
            Pick("OnHit");
            Add("Evasive Shake", "Target Shields");
            Pick("OnHP50");
            Assert.Equal("OnHP50", RoutineHeader);
            Assert.Empty(UsedChunks.Items);
            // OnHP50 is at index 5 of the event list; an event with no routines leaves the used
            // list empty.
            Assert.Equal(form.eventsSoloCombatAll[5].description, Description);

            Pick("OnHit", 0);
            Assert.Equal("OnHit (Routine_1)", RoutineHeader);
            Assert.Equal(new[] { "Evasive Shake", "Target Shields" }, Items(UsedChunks));
        }

        [Fact]
        public void DescriptionFollowsThePickedChunkOrRoutineEvent()
        {
            Pick("OnHit");
            Add("Evasive Shake", "Target Shields");
            // a routine node shows its event
            Pick("OnHit", 0);
            // OnHit is at index 2; picking its routine node still shows the event's description.
            Assert.Equal(form.eventsSoloCombatAll[2].description, Description);

            AllChunks.SelectedIndex = 7;
            // List position 7 is Call Reinforcements, catalogue index 8, because no chunk has id
            // 7.
            Assert.Equal(form.chunksSoloCombatAll[8].description, Description);
            AllChunks.SelectedIndex = -1;
            // Clearing the selection keeps the last description instead of blanking it.
            Assert.Equal(form.chunksSoloCombatAll[8].description, Description);

            UsedChunks.SelectedIndex = 1;
            // Position 1 of the routine is Target Shields, whose id 36 is also its catalogue
            // index.
            Assert.Equal(form.chunksSoloCombatAll[36].description, Description);
            UsedChunks.SelectedIndex = -1;
            Assert.Equal(form.chunksSoloCombatAll[36].description, Description);
        }

        [Fact]
        public void AddStartsRoutineOnPickedEventThenAppends()
        {
            // nothing picked: nothing added
            Pick("OnHit");
            Press("BTN_Add");
            // No chunk is selected in a freshly shown form, so "+" creates no routine.
            Assert.Empty(Routines("OnHit"));

            Add("Evasive Shake");
            // the event stays the current one after the tree is rebuilt
            Assert.Equal("OnHit", form.selectedEvent);
            Assert.Equal(0, form.selectedRoutine);
            Assert.Equal("OnHit (Routine_1)", RoutineHeader);
            Assert.Equal(new[] { "Evasive Shake" }, Items(UsedChunks));
            // The trailing asterisk marks unsaved changes.
            Assert.Equal("BEHAVIOR EDITOR\t - \t(New)*", form.Text);

            Add("Evasive Loop");
            Assert.Equal(new List<List<int>> { Ids(14, 16) }, Routines("OnHit"));
            Assert.Equal(new[] { "Evasive Shake", "Evasive Loop" }, Items(UsedChunks));

            // a picked event starts a second routine
            Pick("OnHit");
            Add("Evasive Spiral");
            // Selecting the event node instead of a routine node makes "+" start a new routine
            // rather than append to the first one.
            Assert.Equal(new List<List<int>> { Ids(14, 16), Ids(15) }, Routines("OnHit"));
            Assert.Equal("OnHit (Routine_2)", RoutineHeader);
        }

        [Fact]
        public void RemoveDropsChunkAndEmptyRoutine()
        {
            Pick("OnHit");
            Add("Evasive Shake", "Evasive Loop");
            Pick("OnHit", 0);
            UsedChunks.SelectedIndex = 0;
            Press("BTN_Remove");
            Assert.Equal(new List<List<int>> { Ids(16) }, Routines("OnHit"));
            Assert.Equal(new[] { "Evasive Loop" }, Items(UsedChunks));

            UsedChunks.SelectedIndex = 0;
            Press("BTN_Remove");
            // Removing the last chunk deletes the whole routine, not just leaving an empty one.
            Assert.Empty(Routines("OnHit"));
        }

        [Fact]
        public void MoveSwapsWithNeighbourAndStopsAtTheEnds()
        {
            Pick("OnHit");
            Add("Evasive Shake", "Evasive Loop", "Evasive Spiral");
            Pick("OnHit", 0);
            UsedChunks.SelectedIndex = 2;
            Press("BTN_moveUp");
            // Moving index 2 up swaps it with index 1: 14 16 15 becomes 14 15 16.
            Assert.Equal(new List<List<int>> { Ids(14, 15, 16) }, Routines("OnHit"));
            Assert.Equal(new[] { "Evasive Shake", "Evasive Spiral", "Evasive Loop" }, Items(UsedChunks));

            UsedChunks.SelectedIndex = 0;
            Press("BTN_moveDown");
            // Moving index 0 down swaps it with index 1: 14 15 16 becomes 15 14 16.
            Assert.Equal(new List<List<int>> { Ids(15, 14, 16) }, Routines("OnHit"));

            UsedChunks.SelectedIndex = 2;
            Press("BTN_moveDown");
            // The last chunk has nothing below it, so moving it down changes nothing.
            Assert.Equal(new List<List<int>> { Ids(15, 14, 16) }, Routines("OnHit"));
        }

        [Fact]
        public void ClearRemovesTheCurrentRoutine()
        {
            Pick("OnHit");
            Add("Evasive Shake");
            Pick("OnHit");
            Add("Evasive Loop");
            Pick("OnHit", 1);
            Press("BTN_clearRoutine");
            // Clearing Routine_2 leaves Routine_1, whose chunks the used list then shows.
            Assert.Equal(new List<List<int>> { Ids(14) }, Routines("OnHit"));
            Assert.Equal(new[] { "Evasive Shake" }, Items(UsedChunks));

            Press("BTN_clearRoutine");
            Assert.Empty(Routines("OnHit"));
            // with no routine left, "+" starts a new one
            Add("Evasive Spiral");
            // Once OnHit has no routines, "+" creates a first routine again.
            Assert.Equal(new List<List<int>> { Ids(15) }, Routines("OnHit"));
        }

        [Fact]
        public void SaveWritesTheBehaviourFormat()
        {
            string path = Path.GetTempFileName();
            Pick("OnHit");
            Add("Evasive Shake", "Target Shields");
            // as File > Save does
            form.currentFileName = path;
            form.SaveToFile(path);
            string nl = Environment.NewLine;
            // Expected layout: the event name with a colon, a braced block, a tab-indented
            // Routine: block, and the chunk ids on one doubly indented line separated by tabs,
            // with every line ended by the platform newline.
            Assert.Equal("OnHit:" + nl + "{" + nl + "\tRoutine:" + nl + "\t{" + nl + "\t\t14\t36" + nl + "\t}" + nl + "}" + nl, File.ReadAllText(path));
            // Saving drops the asterisk and shows the file path in the title.
            Assert.Equal("BEHAVIOR EDITOR\t - \t(" + path + ")", form.Text);
            File.Delete(path);
        }

        [Fact]
        public void LoadBringsBackSavedRoutinesAndSkipsUnknownIds()
        {
            string path = Path.GetTempFileName();
            Pick("OnHit");
            Add("Evasive Shake", "Evasive Loop", "Evasive Spiral");
            Pick("OnHit");
            Add("Skill Execute");
            Pick("OnPulse45");
            Add("Call Reinforcements", "GoTo Nearest Friendly Station");
            form.SaveToFile(path);
            // as File > Load does
            form.ResetEditor();
            form.currentFileName = path;
            form.LoadFromFile(path);
            // Each saved routine comes back as a separate routine with its ids in the saved order,
            // including Skill Execute's 90 at the end of the catalogue.
            Assert.Equal(new List<List<int>> { Ids(14, 16, 15), Ids(90) }, Routines("OnHit"));
            Assert.Equal(new List<List<int>> { Ids(8, 0) }, Routines("OnPulse45"));
            Assert.Equal("BEHAVIOR EDITOR\t - \t(" + path + ")", form.Text);

            // Uses bare line feeds and the id 7, which no chunk has.
            File.WriteAllText(path, "OnHP25:\n{\n\tRoutine:\n\t{\n\t\t14\t7\t16\n\t}\n}\n");
            form.ResetEditor();
            form.LoadFromFile(path);
            // The unknown 7 is dropped while 14 and 16 keep their order.
            Assert.Equal(new List<List<int>> { Ids(14, 16) }, Routines("OnHP25"));
            File.Delete(path);
        }

        [Fact]
        public void NewEmptiesRoutinesAndShowsNewTitleAndFirstEvent()
        {
            string path = Path.GetTempFileName();
            Pick("OnHit");
            Add("Evasive Shake");
            form.currentFileName = path;
            form.SaveToFile(path);
            Pick("OnHit", 0);
            // Adds a change after the save, so the title is marked unsaved again before the reset.
            Add("Evasive Loop");
            // as File > New does after OK
            form.ResetEditor();
            Assert.Empty(Routines("OnHit"));
            Assert.Equal("BEHAVIOR EDITOR\t - \t(New)", form.Text);
            // With no routine selected, the group header shows just the first event's name.
            Assert.Equal("OnNoticeEnemy", RoutineHeader);
            File.Delete(path);
        }
    }
}
