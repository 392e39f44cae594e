/*
 * Collects the settings for a new floor in a fixed dialog laid out in code, and the caller reads
 * them back through the properties once it returns OK. The tile sheet list is filled from the PNG
 * file names in the tilesets folder. The number boxes bound width and height to 1 to 20 screens
 * and the fill tile to 0 to 255.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Renrorio.MapData;

namespace Renrorio.Editor
{
    /// <summary>
    /// Asks for a new floor's name, tile sheet, size in screens and fill tile.
    /// </summary>
    public class NewFloorDialog : Form
    {
        private TextBox textName;
        private ComboBox comboTileSheet;
        private NumericUpDown numWidth;
        private NumericUpDown numHeight;
        private NumericUpDown numTileX;
        private NumericUpDown numTileY;
        private Button btnOK;
        private Button btnCancel;

        public NewFloorDialog()
        {
            InitializeComponent();

            // The tile sheets are the PNG files in the tilesets folder.
            foreach (string file in Directory.GetFiles(MainEditor.TilesetsDataPath, "*.png"))
                comboTileSheet.Items.Add(Path.GetFileNameWithoutExtension(file));
            // With no PNG files nothing is selected, and TileSheetName gives null.
            if (comboTileSheet.Items.Count > 0)
                comboTileSheet.SelectedIndex = 0;
        }

        private void InitializeComponent()
        {
            textName = new TextBox();
            comboTileSheet = new ComboBox();
            numWidth = new NumericUpDown();
            numHeight = new NumericUpDown();
            numTileX = new NumericUpDown();
            numTileY = new NumericUpDown();
            btnOK = new Button();
            btnCancel = new Button();

            AddRow("Name", 10, textName);
            AddRow("Tile sheet", 40, comboTileSheet);
            AddRow("Width (screens)", 70, numWidth);
            AddRow("Height (screens)", 100, numHeight);
            AddRow("Fill tile X, Y", 130, numTileX);
            numTileX.Width = 60;
            numTileY.Location = new Point(190, 130);
            numTileY.Width = 60;
            Controls.Add(numTileY);

            comboTileSheet.DropDownStyle = ComboBoxStyle.DropDownList;
            numWidth.Minimum = numHeight.Minimum = 1;
            numWidth.Maximum = numHeight.Maximum = 20;
            numTileX.Maximum = numTileY.Maximum = 255;

            btnOK.Name = "btnOK";
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(104, 166);
            btnCancel.Name = "btnCancel";
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(185, 166);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);

            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(275, 200);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "New Floor";
        }

        /// <summary>
        /// Places a label at x 10, 3 pixels lower to line up with the control's text, and the
        /// control at x 120, 145 pixels wide.
        /// </summary>
        private void AddRow(string label, int top, Control control)
        {
            Controls.Add(new Label { Text = label, Location = new Point(10, top + 3), AutoSize = true });
            control.Location = new Point(120, top);
            control.Width = 145;
            Controls.Add(control);
        }

        public string FloorName
        {
            get { return textName.Text; }
            set { textName.Text = value; }
        }

        public string TileSheetName
        {
            get { return comboTileSheet.SelectedItem as string; }
            set { comboTileSheet.SelectedItem = value; }
        }

        public int FloorWidth
        {
            get { return (int)numWidth.Value; }
            // Values outside 1 to 20 make NumericUpDown throw ArgumentOutOfRangeException, and the
            // same holds for FloorHeight.
            set { numWidth.Value = value; }
        }

        public int FloorHeight
        {
            get { return (int)numHeight.Value; }
            set { numHeight.Value = value; }
        }

        public TileIndex TileIndex
        {
            get { return new TileIndex((int)numTileX.Value, (int)numTileY.Value); }
            // Negative coordinates are clamped to 0; values above 255 still throw.
            set { numTileX.Value = Math.Max(0, value.X); numTileY.Value = Math.Max(0, value.Y); }
        }
    }
}
