/*
 * Drives the floor editor through its real forms. Each test points the static floor folder at a
 * new temporary folder and opens the editor on it. It then acts through buttons, combo boxes and
 * the layer panel, and reads the saved floor file back to check it. The new floor test answers a
 * modal dialog from an Application.Idle handler.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Renrorio.Editor;
using Renrorio.MapData;
using Xunit;

// Both tests use the static floor path and one WinForms message loop: run them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class EditorTests
{
    static string NewFloorsFolder()
    {
        Floor.FloorDataPath = Path.Combine(Path.GetTempPath(), "floors-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Floor.FloorDataPath);
        return Floor.FloorDataPath;
    }

    static MainEditor OpenEditor(string floors)
    {
        // The tilesets come from Content/Tilesets next to the test binaries.
        string tilesets = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Content", "Tilesets");
        var editor = Program.CreateEditor(floors, tilesets);
        // Button.PerformClick does nothing on a control that cannot be selected, so the form must
        // be visible.
        editor.Show();
        return editor;
    }

    static T Find<T>(Form form, string name) where T : Control
    {
        // Searches all child controls by Name; if nothing matches, it throws
        // IndexOutOfRangeException and the test fails.
        return (T)form.Controls.Find(name, true)[0];
    }

    [Fact]
    public void NewFloorFromTheDialogIsWrittenAndListed()
    {
        MainEditor editor = OpenEditor(NewFloorsFolder());
        EventHandler fill = null;
        // PerformClick below returns only when the dialog closes, so the dialog is filled in from
        // Idle, which its message loop raises.
        fill = (s, e) =>
        {
            foreach (Form form in Application.OpenForms)
            {
                var dialog = form as NewFloorDialog;
                // Skips the editor form and any dialog not shown yet.
                if (dialog == null || !dialog.Visible)
                    continue;
                // The handler unhooks itself first, so it answers the dialog only once.
                Application.Idle -= fill;
                dialog.FloorName = "crypt";
                dialog.TileSheetName = "Tileset";
                dialog.FloorWidth = 2;
                dialog.FloorHeight = 3;
                dialog.AcceptButton.PerformClick();
                return;
            }
        };
        Application.Idle += fill;
        Find<Button>(editor, "btnNewFloor").PerformClick();

        Assert.True(File.Exists(Path.Combine(Floor.FloorDataPath, "crypt.floor.xml")));
        Floor floor = Floor.FromFile("crypt");
        // A floor of 2 by 3 screens gives 44 by 48 tiles: a screen is 22 tiles wide and 16 high.
        Assert.Equal(44, floor.GridWidth);
        Assert.Equal(48, floor.GridHeight);
        Assert.Contains("crypt", MainEditor.GetFloorNames());
        Assert.Equal("crypt", Find<ComboBox>(editor, "comboSelectFloor").SelectedItem);
        editor.Close();
        Directory.Delete(Floor.FloorDataPath, true);
    }

    [Fact]
    public void ChosenFloorIsEditedInEachModeAndSaved()
    {
        string floors = NewFloorsFolder();
        // The floor is saved before the editor opens, so the floor list includes hall.
        new Floor("Tileset", 22, 16, new TileIndex(0, 0)).SaveToFile("hall");
        MainEditor editor = OpenEditor(floors);
        Find<ComboBox>(editor, "comboSelectFloor").SelectedItem = "hall";
        var panel = editor.LayerEditorPanel;

        panel.SetEditor(EditModes.TileMap);
        panel.FloorLayerTileIndex = new TileIndex(3, 2);
        panel.EditAt(new MapGridPosition(1, 1), true);
        panel.SetEditor(EditModes.CollisionMap);
        // One left click on a passable cell makes it a Wall.
        panel.EditAt(new MapGridPosition(2, 2), true);
        panel.SetEditor(EditModes.Spawners);
        panel.EditAt(new MapGridPosition(3, 3), true);
        panel.SetEditor(EditModes.TriggersAndGates);
        panel.EditAt(new MapGridPosition(4, 4), true);
        // A right click in this mode adds a gate, not a trigger.
        panel.EditAt(new MapGridPosition(5, 5), false);
        panel.SetEditor(EditModes.SpecialPositions);
        panel.EditAt(new MapGridPosition(6, 6), true);
        // Saves the panel's floor, which is then read back from the file to check each edit.
        Find<Button>(editor, "btnSaveFloor").PerformClick();

        Floor floor = Floor.FromFile("hall");
        TileIndex tile = floor.GetTile(FloorBackgroundLayers.FloorLayer, new MapGridPosition(1, 1));
        Assert.Equal(new[] { 3, 2 }, new[] { tile.X, tile.Y });
        Assert.Equal(CollisionTypes.Wall, floor.GetCollision(new MapGridPosition(2, 2)));
        Assert.NotNull(floor.GetSpawnerAt(new MapGridPosition(3, 3)));
        Assert.Contains(floor.GetThings(), t => t is TriggerDefinition && t.GridPosition == new MapGridPosition(4, 4));
        Assert.NotNull(floor.GetGateAt(new MapGridPosition(5, 5)));
        Assert.Equal(new MapGridPosition(6, 6), floor.PlayerStartPosition);
        editor.Close();
        Directory.Delete(Floor.FloorDataPath, true);
    }
}
