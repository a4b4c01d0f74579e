using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace BehaviorEditor
{
    public partial class MainForm : Form
    {
        // there exist 4 lists of events using the same sequences of chunks
        // 1) used for Solo combat
        // 2) FOR Fleet combat
        // 3) used in Solo non-combat (almost like travel)
        // 4) used in Fleet non-combat
        // Though every list has the same size, I'm using a list because they are also some advantages to working with this data structure
        public List<Event> eventsSoloCombatAll;
        /// <summary>
        /// Only eventsSoloCombatAll is filled and read; the other lists are declared but never
        /// assigned, so they stay null.
        /// </summary>
        public List<Event> eventsSoloNonCombatAll;
        public List<Event> eventsFleetCombatAll;
        public List<Event> eventsFleetNonCombatAll;

        // all possible chunks to use in routines
        // this are all shared and used in both directions
        // Combat and NonCombat events/routines can use the same chunks
        public Dictionary<int, Chunk> chunksSoloCombatAll;
        /// <summary>
        /// Only chunksSoloCombatAll is built here, and it is keyed by chunk id rather than by
        /// position.
        /// </summary>
        public List<Chunk> chunksSoloNonCombatAll;
        public List<Chunk> chunksFleetCombatAll;
        public List<Chunk> chunksFleetNonCombatAll;

        /// <summary>
        /// Both values are set from the tree view. selectedEvent is matched against Event.name by
        /// string equality, and selectedRoutine is an index into that event's routines, with -1
        /// meaning that no routine is selected.
        /// </summary>
        public string selectedEvent;
        public int selectedRoutine;

        // Signifies if the current work has been saved or not
        // Traces if some changes have been made and not yet saved
        public List<bool> saveFlags;

        #region Functions for initializing data

        // Creates all defined Events for eventsSoloCombat list
        public void CreateEventsSoloCombat()
        {
            // The order of adding decides the order of the tree view nodes, and node 0 becomes the
            // default selection. Names must stay unique because every lookup matches events by
            // name, and the file stores them as "name:".
            eventsSoloCombatAll.Add(new Event("OnNoticeEnemy", "Triggered when the ship's sensors detect a hostile object, either as it enters its sensor radius or when it decloaked or is detected.", new List<Routine>()));
            eventsSoloCombatAll.Add(new Event("OnAttacked", "Triggered when the ship is attacked for the first time.Can only be triggered once per battle.", new List<Routine>()));
            eventsSoloCombatAll.Add(new Event("OnHit", "Triggered when the ship is hit by either light or heavy weapons. A short pause is taken between each intance of this event.", new List<Routine>()));
            eventsSoloCombatAll.Add(new Event("OnCriticallyHit", "Triggered when the ship is critically hit by either light or heavy weapons. If too many critical hits occur, a short pause is taken between each instance of this event.", new List<Routine>()));
            eventsSoloCombatAll.Add(new Event("OnHP75", "Triggered when the ship's hull drops to 75%.", new List<Routine>()));
            eventsSoloCombatAll.Add(new Event("OnHP50", "Triggered when the ship's hull drops to 50%.", new List<Routine>()));
            eventsSoloCombatAll.Add(new Event("OnHP25", "Triggered when the ship's hull drops to 25%.", new List<Routine>()));
            eventsSoloCombatAll.Add(new Event("OnShieldDownOne", "Triggered when one of the ship's shields is deactivated at the same time.", new List<Routine>()));
            eventsSoloCombatAll.Add(new Event("OnShieldDownTwo", "Triggered when two of the ship's shields are deactivated at the same time.", new List<Routine>()));
            eventsSoloCombatAll.Add(new Event("OnShieldDownThree", "Triggered when three of the ship's shields are deactivated at the same time.", new List<Routine>()));
            eventsSoloCombatAll.Add(new Event("OnShieldDownAll", "Triggered when all four ship's shields are deactivated at the same time.", new List<Routine>()));
            eventsSoloCombatAll.Add(new Event("OnSystemDisabled", "Triggered when any of the ship's primary systems gets disabled. This does not include weapons.", new List<Routine>()));
            eventsSoloCombatAll.Add(new Event("OnWeaponsDisabled50", "Triggered when 50% of a ship's weapons get disabled.", new List<Routine>()));
            eventsSoloCombatAll.Add(new Event("OnWeaponsDisabledAll", "Triggered when all of the ship's weapons get disabled.", new List<Routine>()));
            eventsSoloCombatAll.Add(new Event("OnEnemyCloak", "Triggered when a hostile object (within the ship's sensor radius) activates cloak.", new List<Routine>()));
            eventsSoloCombatAll.Add(new Event("OnEnemyPTE", "Triggered when a hostile ship (within the ship's sensor radius) activates Sublight.", new List<Routine>()));
            eventsSoloCombatAll.Add(new Event("OnBoarded", "Triggered when the ship gets boarded.", new List<Routine>()));
            eventsSoloCombatAll.Add(new Event("OnGrappled", "Triggered when the ship gets grappled.", new List<Routine>()));
            eventsSoloCombatAll.Add(new Event("OnEnemyFighterRelease", "Triggered when a hostile object launches fighter wings.", new List<Routine>()));
            eventsSoloCombatAll.Add(new Event("OnOutnumbered", "Triggered when the ship AI realizes it is heavily outnumbered. The condition is checked periodically.", new List<Routine>()));
            eventsSoloCombatAll.Add(new Event("OnAnomalyEntered", "Triggered when the ship enters the effective radius of an anomaly.", new List<Routine>()));
            eventsSoloCombatAll.Add(new Event("OnFieldEntered", "Triggered when the ship enters an asteroid field, a nebula or a junkyard.", new List<Routine>()));
            eventsSoloCombatAll.Add(new Event("OnPulse20", "Triggered every 20 seconds.", new List<Routine>()));
            eventsSoloCombatAll.Add(new Event("OnPulse45", "Triggered every 45 seconds.", new List<Routine>()));
        }

        // Fills Events TreeView
        public void FillEventsTV()
        {
            // reset the tree view
            TV_events.Nodes.Clear();

            // fill the tree view with name of the events
            for (int i = 0; i < eventsSoloCombatAll.Count; i++)
            {
                // The Tag marks the node type for TV_events_AfterSelect, which compares it with
                // "EVENT" and "ROUTINE".
                TreeNode tn = new TreeNode();
                tn.Text = eventsSoloCombatAll[i].name;
                tn.Tag = "EVENT";
                // add event to the tree view
                TV_events.Nodes.Add(tn);
            }
        }

        // Fills all possible chunks
        public void CreateChunksSoloCombat()
        {
            // There are more than 30 SoloCombat actions defined 
            // All of them cannot be used at the same time 
            // In solo combat there are six types of chunks
            // 1) GoTO actions (Not all can be used at the same time but I've decided to make them individually and avoid a combination of them which could guide the AI)
            // 2) Spciel actions (Can all be used at the same time)
            // 3) Evasive maneuvers (Some of them can be used together others cannot. In every routine there will be checking for the OK combinations)
            // 4) Sub targetting (There are several specific sub target types available which can be selected to be used)
            // 5) Equipment used (Every item of equipment is available to use onetime)
            // 6) Skills used (Various skills are avalable to use, onetimer for skill on all cases)

            // GoTo actions
            chunksSoloCombatAll.Add(0, new Chunk("GoTo Nearest Friendly Station", "Go To action" + System.Environment.NewLine + "Find the nearest friendly station and go there via Sublight."));
            // The keys are the ids written to and read from behaviour files, so an existing key
            // must not be renumbered. The ids are not contiguous (7, 25 to 35 and 66 to 77 are
            // unused), so nothing may treat a key as a list index.
            chunksSoloCombatAll.Add(1, new Chunk("GoTo Nearest Friendly Planet", "Go To action" + System.Environment.NewLine + "Find the nearest friendly planet and go there via Sublight."));
            chunksSoloCombatAll.Add(2, new Chunk("GoTo Nearest T-Gate", "Go To action" + System.Environment.NewLine + "Find the nearest T-Gate, set course via Sublight if needed and enter T-Gate."));
            chunksSoloCombatAll.Add(3, new Chunk("GoTo Nearest Wormhole", "Go To action" + System.Environment.NewLine + "Find the nearest Wormhole, set course via Sublight if needed and enter the Wormhole."));
            chunksSoloCombatAll.Add(4, new Chunk("GoTo Follow Nearest Friendly Ship", "Go To action" + System.Environment.NewLine + "Find the nearest friendly or neutral ship and assume formation for defense. Engage Sublight as needed."));
            chunksSoloCombatAll.Add(5, new Chunk("GoTo Nearest Repair Facility", "Go To action" + System.Environment.NewLine + "Find the nearest Automated repair station and head for repairs." + System.Environment.NewLine + "Sublight is engages as needed." + System.Environment.NewLine + "Only triggered if Hull is below 50%"));
            chunksSoloCombatAll.Add(6, new Chunk("GoTo Nearest Friendly Platform", "Go To action" + System.Environment.NewLine + "Find the nearest friendly or neutral Defense platform to assume defensive position." + System.Environment.NewLine + "Engage Sublight as needed."));

            // Special actions
            chunksSoloCombatAll.Add(8, new Chunk("Call Reinforcements", "Special action" + System.Environment.NewLine + "Broadcast a distress call on all frequencies. Friendly ships can appear to assist within a 500 to 1000 distance via cloak or T-Drive."));
            chunksSoloCombatAll.Add(9, new Chunk("Escape Cloak", "Escape maneuver" + System.Environment.NewLine + "Activate Cloak and run away." + System.Environment.NewLine + "After a short while, the ship is deleted from memory." + System.Environment.NewLine + "DO NOT use for quest ships!"));
            chunksSoloCombatAll.Add(10, new Chunk("Escape T-Drive", "Escape maneuver" + System.Environment.NewLine + "Activate T-Drive and run away." + System.Environment.NewLine + "The ship is deleted from memory." + System.Environment.NewLine + "DO NOT use for quest ships!"));
            chunksSoloCombatAll.Add(11, new Chunk("Engage Cloak", "Special action" + System.Environment.NewLine + "Activate Cloak for awhile." + System.Environment.NewLine + "The ship can be discovered and it can trigger decloaking on its own."));
            chunksSoloCombatAll.Add(12, new Chunk("Engage Grapple", "Special action" + System.Environment.NewLine + "Activate grapple on the current target and prevent it from fleeing." + System.Environment.NewLine + "Standard aim-fire mode is active at this time."));
            chunksSoloCombatAll.Add(13, new Chunk("Start Board", "Special action" + System.Environment.NewLine + "Attempt boarding to sabotage target's ship systems."));

            // Evasive maneuvers 
            chunksSoloCombatAll.Add(14, new Chunk("Evasive Shake", "Evasive maneuver" + System.Environment.NewLine + "Add tilting left-right, up-down, roll into standard movement patterns to avoid incoming shots."));
            chunksSoloCombatAll.Add(15, new Chunk("Evasive Spiral", "Evasive maneuver" + System.Environment.NewLine + "Add spiral shape movement into standard movement patterns to avoid incoming shots and attempt to gain an advantage over the enemy."));
            chunksSoloCombatAll.Add(16, new Chunk("Evasive Loop", "Evasive maneuver" + System.Environment.NewLine + "Abort standard movement patterns and go for a loop in any direction to circle around the enemy."));
            chunksSoloCombatAll.Add(17, new Chunk("Evasive Dig In", "Evasive maneuver" + System.Environment.NewLine + "Abort standard movement patterns, drop speed to 15% and reroute all energy to shields."));
            chunksSoloCombatAll.Add(18, new Chunk("Evasive Roll", "Evasive maneuvers" + System.Environment.NewLine + "Add rolling left and right into standard movement patterns to avoid incoming shots."));
            chunksSoloCombatAll.Add(19, new Chunk("Evasive S-Turn", "Evasive maneuvers" + System.Environment.NewLine + "Add S-shape movement into standard movement patterns to circle around and face the enemy."));
            chunksSoloCombatAll.Add(20, new Chunk("Evasive PTE-Jump", "Evasive maneuvers" + System.Environment.NewLine + "Abort all actions and flee to a 1000 units distant position via Sublight."));
            chunksSoloCombatAll.Add(21, new Chunk("Evasive T-Drive", "Evasive maneuvers" + System.Environment.NewLine + "Abort all actions and use T-Drive to jump to a slightly remote position."));
            chunksSoloCombatAll.Add(22, new Chunk("Evasive Follow", "Evasive maneuvers" + System.Environment.NewLine + "Attempt to stay on the enemy tail and continually fire."));
            chunksSoloCombatAll.Add(23, new Chunk("Evasive Repair", "Evasive maneuvers" + System.Environment.NewLine + "Abort all actions and flee to a distant position and attempt to do repairs on the way." + System.Environment.NewLine + "Additional evasive maneuvers are taken along the way."));
            chunksSoloCombatAll.Add(24, new Chunk("Evasive Environment", "Evasive maneuvers" + System.Environment.NewLine + "Take refuge in an asteroid field, junkyard or nebula (if any is in the vicinity)."));

            // Subtargetting
            chunksSoloCombatAll.Add(36, new Chunk("Target Shields", "Sub-target" + System.Environment.NewLine + "Aim specifically at the Shield Generator to knock it out."));
            chunksSoloCombatAll.Add(37, new Chunk("Target Power Core", "Sub-target" + System.Environment.NewLine + "Aim specifically at the Power Core to knock it out."));
            chunksSoloCombatAll.Add(38, new Chunk("Target Propulsion", "Sub-target" + System.Environment.NewLine + "Aim specifically at the Propulsion to knock it out."));
            chunksSoloCombatAll.Add(39, new Chunk("Target Light Battery", "Sub-target" + System.Environment.NewLine + "Aim specifically at Light weapon batteries to knock them out."));
            chunksSoloCombatAll.Add(40, new Chunk("Target Heavy Battery", "Sub-target" + System.Environment.NewLine + "Aim specifically at Heavy weapon batteries to knock them out."));
            chunksSoloCombatAll.Add(41, new Chunk("Target Grappler", "Sub-target" + System.Environment.NewLine + "Aim specifically at Grappler to knock it out."));
            chunksSoloCombatAll.Add(42, new Chunk("Target Sensors", "Sub-target" + System.Environment.NewLine + "Aim specifically at Sensors to knock them out."));
            chunksSoloCombatAll.Add(43, new Chunk("Target Transporter", "Sub-target" + System.Environment.NewLine + "Aim specifically at the Transporter to knock it out."));
            chunksSoloCombatAll.Add(44, new Chunk("Target Cloak", "Sub-target" + System.Environment.NewLine + "Aim specifically at the Cloak field generator to knock it out."));
            chunksSoloCombatAll.Add(45, new Chunk("Target Hangar", "Sub-target" + System.Environment.NewLine + "Aim specifically at the Hangar to knock it out."));

            // Equipment used
            chunksSoloCombatAll.Add(46, new Chunk("Use Viral Torpedo", "Equipment" + System.Environment.NewLine + "Use Viral Torpedo."));
            chunksSoloCombatAll.Add(47, new Chunk("Use T-Drive", "Equipment" + System.Environment.NewLine + "Use T-Drive."));
            chunksSoloCombatAll.Add(48, new Chunk("Use Damage Amplifier", "Equipment" + System.Environment.NewLine + "Use Damage Amplifier."));
            chunksSoloCombatAll.Add(49, new Chunk("Use Speed Booster", "Equipment" + System.Environment.NewLine + "Use Speed Booster."));
            chunksSoloCombatAll.Add(50, new Chunk("Use Biometric Shield", "Equipment" + System.Environment.NewLine + "Use Biometric shield."));
            chunksSoloCombatAll.Add(51, new Chunk("Use Energy Defense Field", "Equipment" + System.Environment.NewLine + "Use Energy defense field."));
            chunksSoloCombatAll.Add(52, new Chunk("Use Projectile Defense Field", "Equipment" + System.Environment.NewLine + "Use Projectile defense field."));
            chunksSoloCombatAll.Add(53, new Chunk("Use Plasma Defense Field", "Equipment" + System.Environment.NewLine + "Use Plasma defense field."));
            chunksSoloCombatAll.Add(54, new Chunk("Use EMP Defense Field", "Equipment" + System.Environment.NewLine + "Use EMP Defense field."));
            chunksSoloCombatAll.Add(55, new Chunk("Use Radiation Defense Field", "Equipment" + System.Environment.NewLine + "Use Radiation defense field."));
            chunksSoloCombatAll.Add(56, new Chunk("Use Cloak Distuptor", "Equipment" + System.Environment.NewLine + "Use Cloak disruptor."));
            chunksSoloCombatAll.Add(57, new Chunk("Use Hull Integrity Field", "Equipment" + System.Environment.NewLine + "Use Hull integrity field."));
            chunksSoloCombatAll.Add(58, new Chunk("Use Shard Torpedo", "Equipment" + System.Environment.NewLine + "Use Shard torpedo."));
            chunksSoloCombatAll.Add(59, new Chunk("Use Phase Shift", "Equipment" + System.Environment.NewLine + "Use Phase shift."));
            chunksSoloCombatAll.Add(60, new Chunk("Use SETH", "Equipment" + System.Environment.NewLine + "Deploy SETH platform."));
            chunksSoloCombatAll.Add(61, new Chunk("Use Atlas Defense Field", "Equipment" + System.Environment.NewLine + "Use Atlas defense field."));
            chunksSoloCombatAll.Add(62, new Chunk("Use Orpheus Mine", "Equipment" + System.Environment.NewLine + "Deploy an Orpheus mine."));
            chunksSoloCombatAll.Add(63, new Chunk("Use PTE Disruptor", "Equipment" + System.Environment.NewLine + "Use PTE disruptor."));
            chunksSoloCombatAll.Add(64, new Chunk("Use Repair Bots", "Equipment" + System.Environment.NewLine + "Use Repair bots."));
            chunksSoloCombatAll.Add(65, new Chunk("Use Shield Booster", "Equipment" + System.Environment.NewLine + "Use Shield booster."));

            // Id 78 is placed after the equipment block, separate from the other special actions
            // (8 to 13).
            chunksSoloCombatAll.Add(78, new Chunk("Launch fighters", "Special action" + System.Environment.NewLine + "Launch fighter wings if any exist."));

            // Skills used
            chunksSoloCombatAll.Add(79, new Chunk("Skill Shotgun", "Use Shotgun skill."));
            // Unlike the other chunks, skill descriptions carry no category line before the text.
            chunksSoloCombatAll.Add(80, new Chunk("Skill Ram", "Use Ram skill."));
            chunksSoloCombatAll.Add(81, new Chunk("Skill Gravity Pull", "Use Gravity pull skill."));
            chunksSoloCombatAll.Add(82, new Chunk("Skill Shockwave", "Use Shockwave skill."));
            chunksSoloCombatAll.Add(83, new Chunk("Skill Precision Shot", "Use Precision shot skill."));
            chunksSoloCombatAll.Add(84, new Chunk("Skill Holo Decoy", "Use Holo decoy skill."));
            chunksSoloCombatAll.Add(85, new Chunk("Skill Gravity Push", "Use Gravity push skill."));
            chunksSoloCombatAll.Add(86, new Chunk("Skill Warhead", "Use Warhead skill."));
            chunksSoloCombatAll.Add(87, new Chunk("Skill Expose", "Use Expose skill."));
            chunksSoloCombatAll.Add(88, new Chunk("Skill Phase Shift", "Use Phase shift skill."));
            chunksSoloCombatAll.Add(89, new Chunk("Skill Disable", "Use Disable skill."));
            chunksSoloCombatAll.Add(90, new Chunk("Skill Execute", "Use Execute skill."));
        }

        #endregion


        #region Functions for refreshing list boxes / TreeView

        // Refresh "used chunks" ListBox
        // Used when an event is clicked and when we save or load an event
        public void RefreshUsedChunksList()
        {
            // clear the contents of the ListBox (because we will fill it from zero)
            LB_usedChunks.Items.Clear();

            // we need to get into to the important event
            // every event has defined routines
            for (int i = 0; i < eventsSoloCombatAll.Count; i++)
            {
                // get into the event we want
                if (selectedEvent.Equals(eventsSoloCombatAll[i].name))
                {
                    // now check if there are any defined routines and one of them is selected
                    if (eventsSoloCombatAll[i].routines.Count > 0 && selectedRoutine >= 0)
                    {
                        // iterate into the chunks list
                        for (int j = 0; j < eventsSoloCombatAll[i].routines[selectedRoutine].chunks.Count; j++)
                        {
                            // Take the name of the chunks from the chunk list
                            string current = chunksSoloCombatAll[eventsSoloCombatAll[i].routines[selectedRoutine].chunks[j]].name;

                            // Add it to the ListBox
                            LB_usedChunks.Items.Add(current);
                        }
                    }
                }
            }
        }

        // refreshes TreeView of events
        public void RefreshEventsTreeView()
        {
            // drop the selection first: Mono moves it node by node while the tree is cleared,
            // firing AfterSelect each time and changing selectedEvent and selectedRoutine
            TV_events.SelectedNode = null;
            // reset the tree view
            TV_events.Nodes.Clear();

            // iterate over all events
            for (int i = 0; i < eventsSoloCombatAll.Count; i++)
            {
                // add the item name to the tree view node
                TreeNode tn = new TreeNode(eventsSoloCombatAll[i].name);
                // The node order inside an event must follow the routines list, because
                // AfterSelect takes TreeNode.Index as the routine index.
                tn.Tag = "EVENT";

                // take the number of routines defined in this event
                int curRoutines = eventsSoloCombatAll[i].routines.Count;
                // if there are any defined routines
                if (curRoutines > 0)
                {
                    // display them in the treeview
                    for (int j = 0; j < curRoutines; j++)
                    {
                        // The label is 1-based while the index is 0-based: routines[0] is shown as
                        // "Routine_1". Numbers are recomputed on every refresh, so removing a
                        // routine renumbers the ones after it.
                        TreeNode newRoutine = new TreeNode("Routine_");
                        newRoutine.Text += (j + 1);
                        newRoutine.Tag = "ROUTINE";
                        tn.Nodes.Add(newRoutine);
                    }
                }
                // add event to the tree view
                TV_events.Nodes.Add(tn);
                // ExpandAll runs after each event is added, so every routine node is visible once
                // the loop ends.
                TV_events.ExpandAll();
            }
        }

        // Fills "available chunks" ListBox with the names of all chunks, in catalogue order
        public void FillChunksAvailableList()
        {
            // clear the contents of the ListBox (because we will fill it from zero)
            LB_allChunks.Items.Clear();

            // the position of a name in the ListBox is the position of its key in chunksSoloCombatAll.Keys
            foreach (Chunk curr in chunksSoloCombatAll.Values)
            {
                LB_allChunks.Items.Add(curr.name);
            }
        }

        /// <summary>
        /// Shows a description in TB_description. 0: the selected event (at start). 1: the event of
        /// the node just picked in TV_events, before selectedEvent is updated. 2: the chunk picked
        /// in LB_allChunks. 3: the chunk picked in LB_usedChunks. A pick on empty space shows
        /// nothing new.
        /// </summary>
        public void DisplayDescription(int source)
        {
            string eventName = selectedEvent;
            if (source == 1)
            {
                // a routine node shows the description of its event
                TreeNode tn = TV_events.SelectedNode;
                eventName = tn.Tag.Equals("ROUTINE") ? tn.Parent.Text : tn.Text;
            }

            for (int i = 0; i < eventsSoloCombatAll.Count; i++)
            {
                if (source <= 1 && eventName.Equals(eventsSoloCombatAll[i].name))
                {
                    TB_description.Text = eventsSoloCombatAll[i].description;
                }
            }

            // the keys are not contiguous, so the chunk is taken at the same position in the values
            if (source == 2 && LB_allChunks.SelectedIndex >= 0)
            {
                TB_description.Text = new List<Chunk>(chunksSoloCombatAll.Values)[LB_allChunks.SelectedIndex].description;
            }

            // the used chunks list shows the current routine, so its position is the position in the routine
            if (source == 3 && LB_usedChunks.SelectedIndex >= 0)
            {
                for (int i = 0; i < eventsSoloCombatAll.Count; i++)
                {
                    if (selectedEvent.Equals(eventsSoloCombatAll[i].name))
                    {
                        TB_description.Text = chunksSoloCombatAll[eventsSoloCombatAll[i].routines[selectedRoutine].chunks[LB_usedChunks.SelectedIndex]].description;
                    }
                }
            }
        }

        #endregion


        #region Functions used in  button clicks

        /// <summary>
        /// Appends the chunk selected in LB_allChunks to the current routine. With an event picked
        /// and no routine current, a new routine is created first and becomes the current one.
        /// </summary>
        public void AddChunkToRoutine()
        {
            int currentIndex = LB_allChunks.SelectedIndex;

            // nothing is added when no chunk is selected
            if (currentIndex >= 0)
            {
                // the keys are not contiguous, so the id is taken at the same position in the keys
                int chunkId = new List<int>(chunksSoloCombatAll.Keys)[currentIndex];

                for (int i = 0; i < eventsSoloCombatAll.Count; i++)
                {
                    // get into the specified event
                    if (selectedEvent.Equals(eventsSoloCombatAll[i].name))
                    {
                        // no routine is current (an event is picked, or its last routine was cleared):
                        // create a new one and select it
                        if (selectedRoutine < 0 || selectedRoutine >= eventsSoloCombatAll[i].routines.Count)
                        {
                            Routine rt = new Routine();
                            rt.chunks = new List<int>();
                            eventsSoloCombatAll[i].routines.Add(rt);
                            selectedRoutine = eventsSoloCombatAll[i].routines.Count - 1;
                        }
                        // add the chunk at the end of the current routine
                        eventsSoloCombatAll[i].routines[selectedRoutine].chunks.Add(chunkId);
                    }
                }

                // refresh the list
                RefreshEventsTreeView();
                RefreshUsedChunksList();
                GB_routine.Text = selectedEvent + " (Routine_" + (selectedRoutine + 1) + ")";
                // flag if something has been saved
                saveFlags[0] = false;
                SetTitle();
            }
        }

        /// <summary>
        /// Removes the chunk selected in LB_usedChunks from the current routine, and removes the
        /// routine as well once it has no chunks left. An empty routine is never kept in memory.
        /// </summary>
        public void RemoveChunkFromRoutine()
        {
            // get current index from selected item index
            // get into the right event
            // Remove the selected chunk
            // the next chunck will be moved into the previous one place and index
            // after that refresh the lists
            // if chunk was the last one in the routine, delete the routine too

            int currentIndex = LB_usedChunks.SelectedIndex;

            // SelectedIndex is -1 when nothing is selected, and in that case nothing changes and
            // nothing is marked unsaved.
            if (currentIndex >= 0)
            {
                for (int i = 0; i < eventsSoloCombatAll.Count; i++)
                {
                    // The loop does not break on a match, so unique event names are what ensure
                    // that only one event is changed.
                    if (selectedEvent.Equals(eventsSoloCombatAll[i].name))
                    {
                        // remove the selected chunk
                        eventsSoloCombatAll[i].routines[selectedRoutine].chunks.RemoveAt(currentIndex);
                        if (eventsSoloCombatAll[i].routines[selectedRoutine].chunks.Count == 0)
                        {
                            // Example: with 2 routines and selectedRoutine 1, removing it leaves a
                            // count of 1, so the selection becomes 0. Removing the only routine
                            // leaves a count of 0, so the selection becomes -1.
                            eventsSoloCombatAll[i].routines.RemoveAt(selectedRoutine);
                            // keep the selection inside the remaining routines
                            if (selectedRoutine >= eventsSoloCombatAll[i].routines.Count)
                                selectedRoutine = eventsSoloCombatAll[i].routines.Count - 1;
                        }
                    }
                }

                // refresh the list
                RefreshEventsTreeView();
                // The tree is rebuilt first so that routine numbering matches the list again, then
                // the chunk list is refilled for the adjusted selectedRoutine.
                RefreshUsedChunksList();
                // flag if something has been saved
                saveFlags[0] = false;
                // saveFlags[0] is the only flag the title reads, so the "*" marker depends on this
                // entry alone.
                SetTitle();
            }
        }

        /// <summary>
        /// offset is -1 to move up or +1 to move down. The chunk swaps places with its neighbour,
        /// so for the list [8, 14, 36] moving index 1 up gives [14, 8, 36].
        /// </summary>
        public void MoveChunk(int offset)
        {
            // get index of the selected item
            // get into the specified event
            // swap the selected chunk with the one on the move direction
            // refresh the list

            int currentIndex = LB_usedChunks.SelectedIndex;

            // A move needs a selected chunk. At the first or last position the boundary check
            // below skips the swap, and the work stays marked as saved.
            if (currentIndex >= 0)
            {

                for (int i = 0; i < eventsSoloCombatAll.Count; i++)
                {
                    // get into the specified event
                    if (selectedEvent.Equals(eventsSoloCombatAll[i].name))
                    {
                        // swap the selected chunk with the one on the move direction
                        // only if it is not the last one
                        if (((offset < 0) && (currentIndex > 0)) || ((offset > 0) && (currentIndex < eventsSoloCombatAll[i].routines[selectedRoutine].chunks.Count - 1)))
                        {
                            // The neighbour at currentIndex + offset is held in temp before the
                            // selected id overwrites its slot.
                            int temp = eventsSoloCombatAll[i].routines[selectedRoutine].chunks[offset + currentIndex];
                            eventsSoloCombatAll[i].routines[selectedRoutine].chunks[offset + currentIndex] = eventsSoloCombatAll[i].routines[selectedRoutine].chunks[currentIndex];
                            eventsSoloCombatAll[i].routines[selectedRoutine].chunks[currentIndex] = temp;
                            // Only an actual swap marks the work unsaved, but the title and the
                            // list are refreshed in both cases.
                            saveFlags[0] = false;
                        }
                    }
                }

                SetTitle();

                // refresh the used chunks list
                RefreshUsedChunksList();
            }

        }

        /// <summary>
        /// Removes the whole selected routine and moves the selection to the routine before it. The
        /// guard makes this a no-op on the data when the event has no routines or none is selected.
        /// </summary>
        public void ClearAllUsedChunks()
        {
            for (int i = 0; i < eventsSoloCombatAll.Count; i++)
            {
                // get into the specified event
                if (selectedEvent.Equals(eventsSoloCombatAll[i].name))
                {
                    // can only clear an existing, selected routine
                    if (eventsSoloCombatAll[i].routines.Count > 0 && selectedRoutine >= 0)
                    {
                        // clear all chunks
                        eventsSoloCombatAll[i].routines.RemoveAt(selectedRoutine);
                        // set selected routine to previous one and set the name
                        int curr = selectedRoutine;
                        // Example: removing routine 2 of 3 sets selectedRoutine to 1. Removing
                        // routine 0 leaves it at 0, even when no routines remain, and
                        // RefreshUsedChunksList then shows nothing because of its Count > 0 check.
                        if (curr == 0)
                        {
                            selectedRoutine = 0;
                        }
                        else
                        {
                            selectedRoutine = curr - 1;
                        }
                        // The group box shows only the event name here, even though
                        // selectedRoutine may still point at a routine.
                        GB_routine.Text = eventsSoloCombatAll[i].name;
                    }
                }
            }

            // refresh the list
            RefreshEventsTreeView();
            // The work is marked unsaved even when nothing was removed.
            RefreshUsedChunksList();

            // flag if something has been saved
            saveFlags[0] = false;
            SetTitle();
        }

        #endregion


        #region Save / load / reset / exit

        /// <summary>
        /// Writes only events with at least one routine, and only routines with chunks, as
        /// tab-indented text. Example for OnHit with one routine [14, 36]: "OnHit:", "{",
        /// "\tRoutine:", "\t{", "\t\t14\t36", "\t}", "}". Each chunk is written as its numeric id,
        /// not its name. The file is overwritten, and the method always returns true.
        /// </summary>
        public bool SaveToFile(string filename)
        {
            StreamWriter sw = new StreamWriter(filename);
            foreach (Event ev in eventsSoloCombatAll)
            {
                // save routines only in defined events
                if (ev.routines.Count > 0)
                {
                    // The name followed by ":" is the exact token that LoadFromFile matches to
                    // find the event.
                    sw.WriteLine(ev.name + ":");
                    sw.WriteLine("{");
                    foreach (Routine rt in ev.routines)
                    {
                        // save only defined routines
                        if (rt.chunks.Count > 0)
                        {
                            sw.WriteLine("\t" + "Routine:");
                            sw.WriteLine("\t" + "{");
                            // All chunk ids of a routine go on one line, separated by tabs. The
                            // tab is left out after the last id so that the line does not end with
                            // an empty token.
                            sw.Write("\t\t");
                            for (int i = 0; i < rt.chunks.Count; i++)
                            {
                                string curr = String.Empty;
                                if (i < (rt.chunks.Count - 1))
                                    curr = "\t";
                                else
                                    curr = String.Empty;
                                sw.Write(rt.chunks[i] + curr);
                            }
                            sw.WriteLine();
                            sw.WriteLine("\t" + "}");
                        }
                    }
                    sw.WriteLine("}");
                }
            }
            // the file data has been saved
            sw.Close();

            // flag if something has been saved
            saveFlags[0] = true;
            // reset the title label
            SetTitle();

            // An exception from the writer leaves saveFlags unchanged, so the "*" stays in the
            // title.
            return true;
        }

        /// <summary>
        /// Shows currentFileName, with "*" appended when saveFlags[0] is false, meaning there are
        /// unsaved changes.
        /// </summary>
        public void SetTitle()
        {
            string flag = String.Empty;
            if (!saveFlags[0])
                flag = "*";
            this.Text = "BEHAVIOR EDITOR\t - \t(" + currentFileName + ")" + flag;
        }

        /// <summary>
        /// Empties all routines but keeps the event and chunk catalogues. Four saved flags are
        /// rebuilt to match the count set up in MainForm_Load. This requires at least one tree node
        /// to exist for the default selection.
        /// </summary>
        public void ResetEditor()
        {
            for (int i = 0; i < eventsSoloCombatAll.Count; i++)
            {
                // remove all routines
                eventsSoloCombatAll[i].routines.Clear();
            }

            // after a reset all saves are true
            saveFlags.Clear();
            // The loop adds four entries, and only index 0 is read.
            for (uint i = 4; i > 0; --i)
            {
                saveFlags.Add(true);
            }

            currentFileName = "New";

            // Node 0 is the first event because RefreshEventsTreeView adds events in list order.
            selectedEvent = TV_events.Nodes[0].Text;
            selectedRoutine = -1;

            // With selectedRoutine at -1, this refresh only clears the chunk list.
            RefreshUsedChunksList();
            // refresh the list
            RefreshEventsTreeView();
            GB_routine.Text = selectedEvent;
            SetTitle();
        }

        #endregion


        #region Tooltips code

        public void CreateToolTips()
        {
            // A single ToolTip instance serves all five buttons. This method is called once, from
            // MainForm_Load.
            ToolTip tt = new ToolTip();
            tt.SetToolTip(this.BTN_Add, "Add selected chunk to the event routine.");
            tt.SetToolTip(this.BTN_Remove, "Delete selected chunk from the event routine.");
            tt.SetToolTip(this.BTN_clearRoutine, "Empty and remove selected routine.");
            tt.SetToolTip(this.BTN_moveDown, "Move selected chunk down by one place.");
            tt.SetToolTip(this.BTN_moveUp, "Move selected chunk up by one place.");
        }

        #endregion


        #region Load file

        /// <summary>
        /// Rebuilds the routines of every event named in the file and leaves the other events as
        /// they are. Callers run ResetEditor first, so those other events end up empty.
        /// </summary>
        public void LoadFromFile(string filename)
        {
            // if the file isn't empty, we need to do some clean up to access only the stored data
            StreamReader sr = new StreamReader(filename);
            string fileWhole = sr.ReadToEnd();
            sr.Close();

            char[] separators = { '\t', '\n' };
            // Splitting on tab and newline turns each id, name and bracket into its own token.
            // Windows line endings leave a trailing '\r', which is why each token is trimmed
            // before comparison.
            string[] allTokens = fileWhole.Split(separators);

            // now we have a list with all data about veents and their chunks usage
            List<String> eventsData = new List<string>();
            foreach (string curr in allTokens)
            {
                eventsData.Add(curr);
            }
            // we need to clean up the list of useless data in it
            eventsData.RemoveAll(FileTokens.IsBlank);
            int eventsDataLen = eventsData.Count;

            // add the chunk ids to the list so they can be verified against the list
            List<int> knownChunkIds = new List<int>(chunksSoloCombatAll.Keys);

            // we need to iterate over all data and assign it to its event, onlt if its defined there
            for (int i = 0; i < eventsDataLen; ++i)
            {
                foreach (Event curr in eventsSoloCombatAll)
                {
                    // we're on a defined event and all the routines/chunks have to be inside the brackets {}
                    if (eventsData[i].Trim().Equals(curr.name + ":"))
                    {
                        // parse the chunks
                        int opened = 0;

                        // reset the event routine list
                        curr.routines = new List<Routine>();
                        // -1 means no "Routine:" has been seen yet. Each marker increments this
                        // value and adds an empty list that the following ids are appended to.
                        int currentRoutine = -1;
                        do
                        {
                            // i is advanced inside the outer for loop, so tokens used by this
                            // event are not visited again as headers.
                            i++; // this should move us from the main curly bracket to the first routine or the end of all
                                 // let's check if there are any more routines

                            // more routines detected
                            if (eventsData[i].Trim().Equals("{"))
                            {
                                opened++;
                            }
                            // end of the current routine
                            else if (eventsData[i].Trim().Equals("}"))
                            {
                                opened--;
                            }
                            // read the chuck names
                            else if (eventsData[i].Trim().Equals("Routine:"))
                            {
                                // select the next routine
                                currentRoutine++;
                                // add the routine
                                curr.routines.Add(new Routine());
                                // add its chunk list
                                curr.routines[currentRoutine].chunks = new List<int>();
                            }
                            else
                            {
                                // save it if the opcode exists in the dictionary
                                int chunkId = int.Parse(eventsData[i].Trim());
                                // int.Parse throws on any remaining token that is not a whole
                                // number, for example a header that matches no known event.
                                if (knownChunkIds.Contains(chunkId))
                                {
                                    // add it to the current routine and current event
                                    curr.routines[currentRoutine].chunks.Add(chunkId);
                                }
                            }

                        } while (opened > 0);
                    }
                }
            }

            // update the treeview
            RefreshEventsTreeView();
            // update the title
            SetTitle();
        }

        #endregion
    }
}
