/*
 * Builds the mode and gate group controls in code and passes the user's choices on. A mode choice
 * goes out through the EditModeChanged event, while a gate group choice is written straight onto
 * the LayerEditorPanel of the MainEditor form that hosts this control. The whole control stays
 * disabled until SetFloor gets a floor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Renrorio.MapData;

namespace Renrorio.Editor
{
    /// <summary>
    /// Picks the edit mode, one radio button a mode, and the gate group that triggers and gates get.
    /// </summary>
    public class LayerSelector : UserControl
    {
        private ComboBox comboGateGroup;

        public event EventHandler<EditModes> EditModeChanged;

        public LayerSelector()
        {
            int top = 8;
            // There is one button per EditModes value, in enum order and 24 pixels apart; TileMap
            // starts checked.
            foreach (EditModes mode in Enum.GetValues(typeof(EditModes)))
            {
                var radio = new RadioButton();
                radio.Text = mode.ToString();
                radio.Tag = mode;
                radio.Checked = mode == EditModes.TileMap;
                radio.Location = new Point(8, top);
                radio.Size = new Size(125, 20);
                radio.CheckedChanged += radio_CheckedChanged;
                Controls.Add(radio);
                top += 24;
            }

            comboGateGroup = new ComboBox();
            comboGateGroup.Name = "comboGateGroup";
            comboGateGroup.DropDownStyle = ComboBoxStyle.DropDownList;
            comboGateGroup.Location = new Point(8, top + 4);
            comboGateGroup.Size = new Size(125, 21);
            foreach (GateGroups group in Enum.GetValues(typeof(GateGroups)))
            {
                // MAX and None are left out, so neither can be picked.
                if (group != GateGroups.MAX && group != GateGroups.None)
                    comboGateGroup.Items.Add(group);
            }
            // Blue is selected before the handler is attached, so this first selection does not
            // reach the panel, which also starts at Blue.
            comboGateGroup.SelectedItem = GateGroups.Blue;
            comboGateGroup.SelectedIndexChanged += comboGateGroup_SelectedIndexChanged;
            Controls.Add(comboGateGroup);

            // Nothing to edit until a floor is set.
            Enabled = false;
        }

        public void SetFloor(Floor floor)
        {
            Enabled = floor != null;
        }

        private void radio_CheckedChanged(object sender, EventArgs e)
        {
            var radio = (RadioButton)sender;
            // The button being unchecked raises CheckedChanged too; only the newly checked one
            // sends the event, so one switch raises it once.
            if (radio.Checked && EditModeChanged != null)
                EditModeChanged(this, (EditModes)radio.Tag);
        }

        private void comboGateGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            var editor = FindForm() as MainEditor;
            // Outside a MainEditor the choice is dropped.
            if (editor != null)
                editor.LayerEditorPanel.GateGroup = (GateGroups)comboGateGroup.SelectedItem;
        }
    }
}
