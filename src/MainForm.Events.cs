using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BehaviorEditor
{
    public partial class MainForm : Form
    {
        #region Form events

        /// <summary>
        /// The order matters here. The catalogues must exist before the chunk list is filled,
        /// saveFlags must exist before SetTitle reads index 0, and the tree must be filled before
        /// node 0 is read.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // initialize all variables
            eventsSoloCombatAll = new List<Event>();
            CreateEventsSoloCombat();

            chunksSoloCombatAll = new Dictionary<int, Chunk>();
            CreateChunksSoloCombat();

            // at start all events are saved
            saveFlags = new List<bool>();
            // Four flags, matching ResetEditor. Only saveFlags[0] is read.
            for (uint i = 4; i > 0; --i)
            {
                saveFlags.Add(true);
            }

            CreateToolTips();

            selectedEvent = String.Empty;
            selectedRoutine = -1;

            currentFileName = "New";
            SetTitle();

            // fill chunks available
            FillChunksAvailableList();

            // fill event names in tree view
            RefreshEventsTreeView();

            // select the first event
            selectedEvent = TV_events.Nodes[0].Text;
            // On first start every event has no routines, so the else branch runs. The first
            // branch applies only if routines already exist at this point.
            if (TV_events.Nodes[0].Nodes.Count > 0)
            {
                selectedRoutine = 0;
                RefreshUsedChunksList();
                GB_routine.Text = selectedEvent + " (Routine_1)";
            }
            else
            {
                selectedRoutine = -1;
                LB_usedChunks.Items.Clear();
                GB_routine.Text = selectedEvent;
            }

            // initialize event description
            DisplayDescription(0);
        }

        #endregion


        #region TreeView events code

        private void TV_events_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // display event description
            DisplayDescription(1);

            // SelectedNode.Tag is always set because both node builders assign "EVENT" or
            // "ROUTINE".
            string nodeType = TV_events.SelectedNode.Tag.ToString();

            if (nodeType.Equals("EVENT"))
            {
                // Selecting an event only clears the routine selection. Chunks are shown only
                // after a routine node is picked.
                selectedEvent = TV_events.SelectedNode.Text;
                // reset selected routine
                selectedRoutine = -1;
                // reset the used chunk list every time we change its contents
                // so we can have a list with the current contents every time
                LB_usedChunks.Items.Clear();
                GB_routine.Text = selectedEvent;
            }
            else if (nodeType.Equals("ROUTINE"))
            {
                // Index is the position among the parent's children, which RefreshEventsTreeView
                // keeps equal to the routine's index.
                selectedRoutine = TV_events.SelectedNode.Index;
                selectedEvent = TV_events.SelectedNode.Parent.Text;
                GB_routine.Text = selectedEvent + " (" + TV_events.SelectedNode.Text + ")";
                // refresh the used chunks list
                RefreshUsedChunksList();
            }
        }

        #endregion


        #region ListBox events

        // clicks in allChunks listbox
        private void LB_allChunks_SelectedIndexChanged(object sender, EventArgs e)
        {
            // display the chunk description
            DisplayDescription(2);
        }

        // clicks in usedChunk listbox
        private void LB_usedChunks_SelectedIndexChanged(object sender, EventArgs e)
        {
            // display the chunk description
            DisplayDescription(3);
        }

        #endregion


        #region Main button clicks

        private void BTN_Add_Click(object sender, EventArgs e)
        {
            // adds the selected chunk into the current routine
            AddChunkToRoutine();
        }

        private void BTN_Remove_Click(object sender, EventArgs e)
        {
            // removes the selected chunk from the current routine
            RemoveChunkFromRoutine();
        }

        private void BTN_moveUp_Click(object sender, EventArgs e)
        {
            // moves the selected chunk one place up
            MoveChunk(-1);
        }

        private void BTN_moveDown_Click(object sender, EventArgs e)
        {
            // moves the selected chunk one place down
            MoveChunk(1);
        }

        private void BTN_clearRoutine_Click(object sender, EventArgs e)
        {
            // removes the chunk and the selected routine
            ClearAllUsedChunks();
        }

        #endregion


        #region File menu clicks

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Open save file dialog
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "Behavior file|*.beh";
            sfd.Title = "Save behavior file";
            sfd.AddExtension = true;
            sfd.DefaultExt = "*.beh";
            sfd.FileName = "behavior.beh";
            sfd.ShowHelp = false;
            // currentFileName is set before saving, so SetTitle inside SaveToFile already shows
            // the new path.
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                currentFileName = sfd.FileName;
                SaveToFile(sfd.FileName);
            }
        }

        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string text, caption;
            text = "Something isn't saved. Clear form and start from scratch regardless?";
            caption = "";
            // The warning is shown whether or not anything is unsaved, because saveFlags is not
            // checked here.
            if (MessageBox.Show(this, text, caption, MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                // remove every loaded routine and set the saves as true
                ResetEditor();
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string text, caption;
            text = "You will lose all unsaved work. You sure you want to exit?";
            caption = "";
            if (MessageBox.Show(this, text, caption, MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                this.Close();
            }
        }

        #endregion


        #region Help menu clicks

        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string text, caption;
            text = "Behavior editor is used to create and edit behavior files (.beh).";
            text += "\n\n";
            text += "Use the dropdown menu to choose what type of behavior to create:\n";
            text += "*Solo combat - used by a ship when in combat and when it is not a part of a fleet formation.\n";
            text += "\n\n";
            text += "Created by Sample Studio © 2016";
            caption = "HELP";
            MessageBox.Show(this, text, caption, MessageBoxButtons.OK);
        }

        #endregion


        #region Load

        private void loadtoolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Open load file dialog
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Behavior file|*.beh";
            ofd.Title = "Load behavior file";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // remove every loaded routine and set the saves as true
                // because we open a new file
                ResetEditor();

                currentFileName = ofd.FileName;
                LoadFromFile(ofd.FileName);
            }
        }

        #endregion

        #region Context menu clicks

        private void context_MoveUp_Click(object sender, EventArgs e)
        {
            MoveChunk(-1);
        }

        private void context_MoveDown_Click(object sender, EventArgs e)
        {
            MoveChunk(1);
        }

        private void context_Remove_Click(object sender, EventArgs e)
        {
            RemoveChunkFromRoutine();
        }

        private void context_AddChunk_Click(object sender, EventArgs e)
        {
            AddChunkToRoutine();
        }

        #endregion

        #region Mouse down state

        // selects the item under the mouse so the context menu acts on it
        private void LB_allChunks_MouseDown(object sender, MouseEventArgs e)
        {
            // IndexFromPoint returns -1 over empty space, which clears the selection, so a
            // right-click opens the context menu on the clicked item or on none.
            LB_allChunks.SelectedIndex = LB_allChunks.IndexFromPoint(e.X, e.Y);
        }

        private void LB_usedChunks_MouseDown(object sender, MouseEventArgs e)
        {
            LB_usedChunks.SelectedIndex = LB_usedChunks.IndexFromPoint(e.X, e.Y);
        }

        #endregion


        #region On double click

        /// <summary>
        /// The double click is ignored on empty space, where the selection is -1.
        /// </summary>
        private void LB_allChunks_DoubleClick(object sender, EventArgs e)
        {
            // add chunk to the current routine
            if (LB_allChunks.SelectedIndex != -1)
            {
                // now call the function that adds chunks
                AddChunkToRoutine();
            }
        }

        private void LB_usedChunks_DoubleClick(object sender, EventArgs e)
        {
            // remove chunk from the current routine
            if (LB_usedChunks.SelectedIndex != -1)
            {
                // now call the function that removes chunks
                RemoveChunkFromRoutine();
            }
        }

        #endregion
    }
}
