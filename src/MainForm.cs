/*
 * Builds the editor window and ties its controls to the handlers in the other MainForm parts. The
 * File menu offers New, Save, Load and Exit, and there is a Help item. An event tree, two chunk
 * lists with context menus, five buttons and a read-only description box make up the window, which
 * has a fixed size.
 */
namespace BehaviorEditor {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class MainForm : Form {
        public MainForm() {
            // If InitializeComponent throws, the finally disposes the half-built form before the
            // exception leaves the constructor.
            bool initialized = false;
            try {
                InitializeComponent();
                initialized = true;
            } finally {
                if (!initialized) {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// SetTitle shows this in the window title. It is "New" until a save or load sets a path.
        /// </summary>
        public string currentFileName;

        protected override void Dispose(bool disposing) {
            if (disposing) {
                try {
                    // The finally still runs base.Dispose if disposing the container throws.
                    DisposeComponents();
                } finally {
                    base.Dispose(true);
                }
            } else {
                base.Dispose(false);
            }
        }

        private MenuStrip menuStrip1;
        private ToolStripMenuItem fILEToolStripMenuItem;
        private ToolStripMenuItem newToolStripMenuItem;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem loadtoolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private Panel panel1;
        private GroupBox groupBox4;
        private GroupBox groupBox3;
        private GroupBox GB_routine;
        private GroupBox groupBox1;
        private TextBox TB_description;
        private CheckedListBox LB_allChunks;
        private CheckedListBox LB_usedChunks;
        private TreeView TV_events;
        private Button BTN_clearRoutine;
        private Button BTN_moveDown;
        private Button BTN_moveUp;
        private Button BTN_Remove;
        private Button BTN_Add;
        private ContextMenuStrip context_UsedChunks;
        private ToolStripMenuItem context_MoveUp;
        private ToolStripMenuItem context_MoveDown;
        private ToolStripMenuItem context_Remove;
        private ContextMenuStrip context_AllChunks;
        private ToolStripMenuItem context_AddChunk;
        /// <summary>
        /// Both context menus are created with this container, so disposing it releases them.
        /// </summary>
        private IContainer components;

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fILEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadtoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.BTN_clearRoutine = new System.Windows.Forms.Button();
            this.BTN_moveDown = new System.Windows.Forms.Button();
            this.BTN_moveUp = new System.Windows.Forms.Button();
            this.BTN_Remove = new System.Windows.Forms.Button();
            this.BTN_Add = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.TB_description = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.LB_allChunks = new System.Windows.Forms.CheckedListBox();
            this.context_AllChunks = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.context_AddChunk = new System.Windows.Forms.ToolStripMenuItem();
            this.GB_routine = new System.Windows.Forms.GroupBox();
            this.LB_usedChunks = new System.Windows.Forms.CheckedListBox();
            this.context_UsedChunks = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.context_MoveUp = new System.Windows.Forms.ToolStripMenuItem();
            this.context_MoveDown = new System.Windows.Forms.ToolStripMenuItem();
            this.context_Remove = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.TV_events = new System.Windows.Forms.TreeView();
            this.menuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.context_AllChunks.SuspendLayout();
            this.GB_routine.SuspendLayout();
            this.context_UsedChunks.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fILEToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(779, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fILEToolStripMenuItem
            // 
            this.fILEToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.loadtoolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fILEToolStripMenuItem.Name = "fILEToolStripMenuItem";
            this.fILEToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fILEToolStripMenuItem.Text = "File";
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.newToolStripMenuItem.Text = "New";
            this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.saveToolStripMenuItem.Text = "Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // loadtoolStripMenuItem
            // 
            this.loadtoolStripMenuItem.Name = "loadtoolStripMenuItem";
            this.loadtoolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.loadtoolStripMenuItem.Text = "Load";
            this.loadtoolStripMenuItem.Click += new System.EventHandler(this.loadtoolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            this.helpToolStripMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.BTN_clearRoutine);
            this.panel1.Controls.Add(this.BTN_moveDown);
            this.panel1.Controls.Add(this.BTN_moveUp);
            this.panel1.Controls.Add(this.BTN_Remove);
            this.panel1.Controls.Add(this.BTN_Add);
            this.panel1.Controls.Add(this.groupBox4);
            this.panel1.Controls.Add(this.groupBox3);
            this.panel1.Controls.Add(this.GB_routine);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Location = new System.Drawing.Point(12, 30);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(760, 468);
            this.panel1.TabIndex = 1;
            // 
            // BTN_clearRoutine
            // 
            this.BTN_clearRoutine.Location = new System.Drawing.Point(431, 191);
            this.BTN_clearRoutine.Name = "BTN_clearRoutine";
            this.BTN_clearRoutine.Size = new System.Drawing.Size(74, 23);
            this.BTN_clearRoutine.TabIndex = 8;
            this.BTN_clearRoutine.Text = "Clear";
            this.BTN_clearRoutine.UseVisualStyleBackColor = true;
            this.BTN_clearRoutine.Click += new System.EventHandler(this.BTN_clearRoutine_Click);
            // 
            // BTN_moveDown
            // 
            this.BTN_moveDown.Location = new System.Drawing.Point(471, 162);
            this.BTN_moveDown.Name = "BTN_moveDown";
            this.BTN_moveDown.Size = new System.Drawing.Size(34, 23);
            this.BTN_moveDown.TabIndex = 7;
            this.BTN_moveDown.Text = "▼";
            this.BTN_moveDown.UseVisualStyleBackColor = true;
            this.BTN_moveDown.Click += new System.EventHandler(this.BTN_moveDown_Click);
            // 
            // BTN_moveUp
            // 
            this.BTN_moveUp.Location = new System.Drawing.Point(471, 133);
            this.BTN_moveUp.Name = "BTN_moveUp";
            this.BTN_moveUp.Size = new System.Drawing.Size(34, 23);
            this.BTN_moveUp.TabIndex = 6;
            this.BTN_moveUp.Text = "▲";
            this.BTN_moveUp.UseVisualStyleBackColor = true;
            this.BTN_moveUp.Click += new System.EventHandler(this.BTN_moveUp_Click);
            // 
            // BTN_Remove
            // 
            this.BTN_Remove.Location = new System.Drawing.Point(431, 162);
            this.BTN_Remove.Name = "BTN_Remove";
            this.BTN_Remove.Size = new System.Drawing.Size(34, 23);
            this.BTN_Remove.TabIndex = 5;
            this.BTN_Remove.Text = "-";
            this.BTN_Remove.UseVisualStyleBackColor = true;
            this.BTN_Remove.Click += new System.EventHandler(this.BTN_Remove_Click);
            // 
            // BTN_Add
            // 
            this.BTN_Add.Location = new System.Drawing.Point(431, 133);
            this.BTN_Add.Name = "BTN_Add";
            this.BTN_Add.Size = new System.Drawing.Size(34, 23);
            this.BTN_Add.TabIndex = 4;
            this.BTN_Add.Text = "+";
            this.BTN_Add.UseVisualStyleBackColor = true;
            this.BTN_Add.Click += new System.EventHandler(this.BTN_Add_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.TB_description);
            this.groupBox4.Location = new System.Drawing.Point(182, 352);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(567, 113);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Description";
            // 
            // TB_description
            // 
            this.TB_description.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TB_description.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TB_description.Location = new System.Drawing.Point(3, 16);
            this.TB_description.Multiline = true;
            this.TB_description.Name = "TB_description";
            this.TB_description.ReadOnly = true;
            this.TB_description.Size = new System.Drawing.Size(561, 94);
            this.TB_description.TabIndex = 0;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.LB_allChunks);
            this.groupBox3.Location = new System.Drawing.Point(525, 3);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(227, 343);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Available chunks";
            // 
            // LB_allChunks
            // 
            this.LB_allChunks.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.LB_allChunks.ContextMenuStrip = this.context_AllChunks;
            this.LB_allChunks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LB_allChunks.FormattingEnabled = true;
            this.LB_allChunks.Location = new System.Drawing.Point(3, 16);
            this.LB_allChunks.Name = "LB_allChunks";
            this.LB_allChunks.Size = new System.Drawing.Size(221, 324);
            this.LB_allChunks.TabIndex = 0;
            this.LB_allChunks.SelectedIndexChanged += new System.EventHandler(this.LB_allChunks_SelectedIndexChanged);
            this.LB_allChunks.DoubleClick += new System.EventHandler(this.LB_allChunks_DoubleClick);
            this.LB_allChunks.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LB_allChunks_MouseDown);
            // 
            // context_AllChunks
            // 
            this.context_AllChunks.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.context_AddChunk});
            this.context_AllChunks.Name = "context_AllChunks";
            this.context_AllChunks.Size = new System.Drawing.Size(133, 26);
            // 
            // context_AddChunk
            // 
            this.context_AddChunk.Name = "context_AddChunk";
            this.context_AddChunk.Size = new System.Drawing.Size(132, 22);
            this.context_AddChunk.Text = "Add chunk";
            this.context_AddChunk.Click += new System.EventHandler(this.context_AddChunk_Click);
            // 
            // GB_routine
            // 
            this.GB_routine.Controls.Add(this.LB_usedChunks);
            this.GB_routine.Location = new System.Drawing.Point(182, 3);
            this.GB_routine.Name = "GB_routine";
            this.GB_routine.Size = new System.Drawing.Size(227, 343);
            this.GB_routine.TabIndex = 1;
            this.GB_routine.TabStop = false;
            this.GB_routine.Text = "Routine sequence";
            // 
            // LB_usedChunks
            // 
            this.LB_usedChunks.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.LB_usedChunks.ContextMenuStrip = this.context_UsedChunks;
            this.LB_usedChunks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LB_usedChunks.FormattingEnabled = true;
            this.LB_usedChunks.Location = new System.Drawing.Point(3, 16);
            this.LB_usedChunks.Name = "LB_usedChunks";
            this.LB_usedChunks.Size = new System.Drawing.Size(221, 324);
            this.LB_usedChunks.TabIndex = 0;
            this.LB_usedChunks.SelectedIndexChanged += new System.EventHandler(this.LB_usedChunks_SelectedIndexChanged);
            this.LB_usedChunks.DoubleClick += new System.EventHandler(this.LB_usedChunks_DoubleClick);
            this.LB_usedChunks.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LB_usedChunks_MouseDown);
            // 
            // context_UsedChunks
            // 
            this.context_UsedChunks.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.context_MoveUp,
            this.context_MoveDown,
            this.context_Remove});
            this.context_UsedChunks.Name = "context_UsedChunks";
            this.context_UsedChunks.Size = new System.Drawing.Size(154, 70);
            // 
            // context_MoveUp
            // 
            this.context_MoveUp.Name = "context_MoveUp";
            this.context_MoveUp.Size = new System.Drawing.Size(153, 22);
            this.context_MoveUp.Text = "Move up";
            this.context_MoveUp.Click += new System.EventHandler(this.context_MoveUp_Click);
            // 
            // context_MoveDown
            // 
            this.context_MoveDown.Name = "context_MoveDown";
            this.context_MoveDown.Size = new System.Drawing.Size(153, 22);
            this.context_MoveDown.Text = "Move down";
            this.context_MoveDown.Click += new System.EventHandler(this.context_MoveDown_Click);
            // 
            // context_Remove
            // 
            this.context_Remove.Name = "context_Remove";
            this.context_Remove.Size = new System.Drawing.Size(153, 22);
            this.context_Remove.Text = "Remove chunk";
            this.context_Remove.Click += new System.EventHandler(this.context_Remove_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.TV_events);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(173, 462);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Events and routines";
            // 
            // TV_events
            // 
            this.TV_events.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TV_events.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TV_events.Location = new System.Drawing.Point(3, 16);
            this.TV_events.Name = "TV_events";
            this.TV_events.Size = new System.Drawing.Size(167, 443);
            this.TV_events.TabIndex = 0;
            this.TV_events.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TV_events_AfterSelect);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(779, 510);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(795, 549);
            this.MinimumSize = new System.Drawing.Size(795, 549);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BEHAVIOR EDITOR";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.context_AllChunks.ResumeLayout(false);
            this.GB_routine.ResumeLayout(false);
            this.context_UsedChunks.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void DisposeComponents() {
            if (this.components != null) {
                this.components.Dispose();
            }
        }
    }
}
