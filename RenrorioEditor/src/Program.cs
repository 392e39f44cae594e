using System;
using System.IO;
using System.Windows.Forms;
using Renrorio.MapData;

namespace Renrorio.Editor
{
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("Usage: RenrorioEditor.exe <floors folder> <tilesets folder>");
                return 1;
            }

            Application.Run(CreateEditor(args[0], args[1]));
            return 0;
        }

        /// <summary>
        /// Points the floor and tileset paths at the given folders and makes an editor sized for the
        /// game's 22 x 16 tile screens that loads the floor chosen in its list.
        /// </summary>
        internal static MainEditor CreateEditor(string floorsFolder, string tilesetsFolder)
        {
            // MainEditor.GetTilesetFromContent joins this path and the name without a separator.
            if (!tilesetsFolder.EndsWith("/") && !tilesetsFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
                tilesetsFolder += Path.DirectorySeparatorChar;

            Floor.FloorDataPath = floorsFolder;
            MainEditor.TilesetsDataPath = tilesetsFolder;

            var editor = new MainEditor();
            editor.FloorScreenWidthInTiles = 22;
            editor.FloorScreenHeightInTiles = 16;
            editor.FloorComboBoxIndexChanged += name => editor.SetFloor(Floor.FromFile(name));
            return editor;
        }
    }
}
