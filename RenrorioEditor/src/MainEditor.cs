/*
 * Hosts a floor-editing window with a top bar to pick, create and save floors, a layer selector
 * docked left and a layer editing panel filling the rest. The floor list is built from the
 * "*.floor.xml" files in Floor.FloorDataPath. Changing the selection in that list passes the
 * chosen name to FloorComboBoxIndexChanged. SetFloor hands one floor to both the selector and the
 * panel, and edit modes picked in the selector are stored here and forwarded to the panel. Arrow
 * keys are swallowed at form level, so no child control receives them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Renrorio.MapData;
using Renrorio.Editor.EditorControls;

namespace Renrorio.Editor
{
    public class MainEditor : Form
    {
        private System.ComponentModel.IContainer components;
        private GroupBox groupBox1;
        private Button btnNewFloor;
        private Button btnSaveFloor;
        private ComboBox comboSelectFloor;
        private Panel topPanel;
        private LayerSelector layerSelector1;
        private LayerEditorPanel layerEditorPanel;
        /// <summary>
        /// Static, so every editor instance loads tileset images from the same folder; it must be
        /// set before GetTilesetFromContent is called.
        /// </summary>
        public static string TilesetsDataPath;

        private Floor _floor;
        private EditModes editMode;
        /// <summary>
        /// A public delegate field rather than an event; it receives the selected floor name each
        /// time the list selection changes, including selections made by SetFloor and by creating a
        /// new floor.
        /// </summary>
        public FloorNameEventHandler FloorComboBoxIndexChanged;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboSelectFloor = new System.Windows.Forms.ComboBox();
            this.btnNewFloor = new System.Windows.Forms.Button();
            this.btnSaveFloor = new System.Windows.Forms.Button();
            this.topPanel = new System.Windows.Forms.Panel();
            this.layerEditorPanel = new Renrorio.Editor.EditorControls.LayerEditorPanel();
            this.layerSelector1 = new Renrorio.Editor.LayerSelector();
            this.groupBox1.SuspendLayout();
            this.topPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.comboSelectFloor);
            this.groupBox1.Controls.Add(this.btnNewFloor);
            this.groupBox1.Controls.Add(this.btnSaveFloor);
            this.groupBox1.Location = new System.Drawing.Point(3, 7);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(411, 54);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Floor";
            // 
            // comboSelectFloor
            // 
            this.comboSelectFloor.DropDownHeight = 250;
            this.comboSelectFloor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSelectFloor.FormattingEnabled = true;
            this.comboSelectFloor.IntegralHeight = false;
            this.comboSelectFloor.Location = new System.Drawing.Point(6, 19);
            this.comboSelectFloor.Name = "comboSelectFloor";
            this.comboSelectFloor.Size = new System.Drawing.Size(188, 21);
            this.comboSelectFloor.TabIndex = 2;
            this.comboSelectFloor.SelectedIndexChanged += new System.EventHandler(this.comboSelectFloor_SelectedIndexChanged);
            // 
            // btnNewFloor
            // 
            this.btnNewFloor.Location = new System.Drawing.Point(200, 19);
            this.btnNewFloor.Name = "btnNewFloor";
            this.btnNewFloor.Size = new System.Drawing.Size(97, 23);
            this.btnNewFloor.TabIndex = 1;
            this.btnNewFloor.Text = "New";
            this.btnNewFloor.UseVisualStyleBackColor = true;
            this.btnNewFloor.Click += new System.EventHandler(this.btnNewFloor_Click);
            // 
            // btnSaveFloor
            // 
            this.btnSaveFloor.Location = new System.Drawing.Point(303, 19);
            this.btnSaveFloor.Name = "btnSaveFloor";
            this.btnSaveFloor.Size = new System.Drawing.Size(97, 23);
            this.btnSaveFloor.TabIndex = 0;
            this.btnSaveFloor.Text = "Save";
            this.btnSaveFloor.UseVisualStyleBackColor = true;
            this.btnSaveFloor.Click += new System.EventHandler(this.btnSaveFloor_Click);
            // 
            // topPanel
            // 
            this.topPanel.BackColor = System.Drawing.Color.Cornsilk;
            this.topPanel.Controls.Add(this.groupBox1);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 0);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(746, 65);
            this.topPanel.TabIndex = 3;
            // 
            // layerEditorPanel
            // 
            this.layerEditorPanel.AutoScroll = true;
            this.layerEditorPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.layerEditorPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layerEditorPanel.Location = new System.Drawing.Point(143, 65);
            this.layerEditorPanel.Name = "layerEditorPanel";
            this.layerEditorPanel.Size = new System.Drawing.Size(603, 681);
            this.layerEditorPanel.TabIndex = 4;
            // 
            // layerSelector1
            // 
            this.layerSelector1.BackColor = System.Drawing.Color.Cornsilk;
            this.layerSelector1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.layerSelector1.Dock = System.Windows.Forms.DockStyle.Left;
            this.layerSelector1.Location = new System.Drawing.Point(0, 65);
            this.layerSelector1.Name = "layerSelector1";
            this.layerSelector1.Size = new System.Drawing.Size(143, 681);
            this.layerSelector1.TabIndex = 1;
            // 
            // MainEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(746, 746);
            this.ControlBox = false;
            this.Controls.Add(this.layerEditorPanel);
            this.Controls.Add(this.layerSelector1);
            this.Controls.Add(this.topPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Location = new System.Drawing.Point(712, 6);
            this.Name = "MainEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "MainEditor";
            this.groupBox1.ResumeLayout(false);
            this.topPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Tiles per screen, horizontally; a new floor's width is this times the screen count from
        /// the dialog.
        /// </summary>
        public int FloorScreenWidthInTiles { get; set; }

        public int FloorScreenHeightInTiles { get; set; }

        public LayerSelector LayerSelector
        {
            get { return layerSelector1; }
        }

        public LayerEditorPanel LayerEditorPanel
        {
            get { return layerEditorPanel; }
        }

        public EditModes EditMode
        {
            get { return editMode; }
        }

        /// <summary>
        /// Reads the panel's collision flag live rather than keeping a copy here.
        /// </summary>
        public Boolean ShowGateCollision
        {
            get { return layerEditorPanel.ShowCollision; }
        }

        public MainEditor()
        {
            // Runs before InitializeComponent, so the controls created there use visual styles.
            Application.EnableVisualStyles();
            
            InitializeComponent();

            // Lets the form see key presses before the focused child control.
            KeyPreview = true;

            // Keeps editMode and the panel's editor in step with the selector.
            layerSelector1.EditModeChanged += layerSelector1_EditModeChanged;

            // Only fills the list; nothing is selected until SetFloor runs or a new floor is
            // created.
            comboSelectFloor.Items.Clear();

            foreach (string name in GetFloorNames())
            {
                comboSelectFloor.Items.Add(name);
            }

            Rectangle bounds = Screen.PrimaryScreen.WorkingArea;
            // Width is the work area minus 660, capped at 700: 1920 gives 700, 1280 gives 620.
            this.Width = bounds.Width - 660;
            if (this.Width > 700)
            {
                this.Width = 700;
            }
        }

        void layerSelector1_EditModeChanged(object sender, EditModes mode)
        {
            editMode = mode;
            // The mode is stored before the panel switches editors, so EditMode already reports
            // the new mode.
            LayerEditorPanel.SetEditor(mode);
        }

        public static List<string> GetFloorNames()
        {
            // Reads the folder on every call, so newly saved floors appear; a missing folder makes
            // Directory.GetFiles throw.
            string[] names = Directory.GetFiles(Floor.FloorDataPath, "*.floor.xml");
            var result = new List<string>();
            
            foreach(string filePath in names)
            {
                string name = Path.GetFileName(filePath);
                // Keeps the text before the first dot, so "crypt.floor.xml" lists as "crypt"; a
                // name that itself holds a dot keeps only its first part.
                name = name.Split('.')[0];
                result.Add(name);
            }

            return result;
        }

        #region HighlightStuff

        public MapGridPosition HighlightPosition
        {
            get { return layerEditorPanel.HighlightPosition; }
        }

        #endregion

        #region Floor

        public void SetFloor(Floor f)
        {
            // The check comes first, so a null argument leaves the current floor untouched.
            if (f == null)
                throw new ArgumentNullException("Floor", "Attempted to set a floor to null in main editor.");

            // Drops the old floor and forces a collection before keeping the new one, so the old
            // floor's memory can be reclaimed first.
            _floor = null;
            GC.Collect();
            _floor = f;

            LayerSelector.SetFloor(f);
            // When this changes the selected index, FloorComboBoxIndexChanged fires as well.
            comboSelectFloor.SelectedItem = f.Name;
            // The panel receives the floor only after the list selection is set, so
            // FloorComboBoxIndexChanged handlers run while the panel still holds the previous
            // floor.
            LayerEditorPanel.SetFloor(_floor);
        }

        #endregion

        public static Bitmap GetTilesetFromContent(string assetName)
        {
            // TilesetsDataPath is joined without a separator, so it must end with one.
            return Image.FromFile(TilesetsDataPath + assetName + ".png") as Bitmap;
        }

        // Disables arrow keys
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch(keyData)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    // Returning true marks the key handled, so no child control sees it.
                    return true;
                default:
                    return base.ProcessCmdKey(ref msg, keyData);
            }
        }

        private void btnSaveFloor_Click(object sender, EventArgs e)
        {
            // Saves under the name selected in the list, so a floor must be loaded and a name
            // selected.
            _floor.SaveToFile(comboSelectFloor.SelectedItem.ToString());
        }

        private void comboSelectFloor_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FloorComboBoxIndexChanged != null)
                FloorComboBoxIndexChanged(comboSelectFloor.SelectedItem.ToString());
        }

        private void btnNewFloor_Click(object sender, EventArgs e)
        {
            using NewFloorDialog w = new NewFloorDialog();
            // Seeds the dialog with the tile index currently chosen in the panel; after OK, the
            // index read back from the dialog becomes the new floor's tile.
            w.TileIndex = LayerEditorPanel.FloorLayerTileIndex;

            DialogResult result = w.ShowDialog();

            if(result == DialogResult.OK)
            {
                // Size in tiles is screens times tiles per screen, e.g. 3 screens × 20 tiles gives
                // 60 tiles wide; both per-screen values must be set beforehand, as they start at
                // 0.
                Floor f = new Floor(w.TileSheetName, w.FloorWidth * FloorScreenWidthInTiles,
                    w.FloorHeight * FloorScreenHeightInTiles, w.TileIndex);

                // The file is written before the list is rebuilt so that GetFloorNames finds it.
                f.SaveToFile(w.FloorName);
                
                // Rebuilt from disk rather than appended to, so the list stays in the same form as
                // the one the constructor built.
                comboSelectFloor.Items.Clear();

                foreach (string name in GetFloorNames())
                {
                    comboSelectFloor.Items.Add(name);
                }

                // Selecting the new name raises SelectedIndexChanged, so FloorComboBoxIndexChanged
                // subscribers hear of the new floor.
                comboSelectFloor.SelectedItem = w.FloorName;
            }
        }

        /// <summary>
        /// Frees the panel's resources before the window disappears; showing the window again does
        /// not restore them here.
        /// </summary>
        public void HideMe()
        {
            // The form is hidden rather than closed, so it can be shown again.
            LayerEditorPanel.CleanUpResources();
            
            Hide();
        }
    }

}
