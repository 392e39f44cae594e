/*
 * Holds one map floor as fixed-size grids of 16-pixel tiles: a floor tile layer, a sky tile layer,
 * a collision map, base-layer display settings, a list of placed things, and a script table keyed
 * by gate group. Editors change the floor through setters and the Add/Remove/Toggle members, which
 * raise the matching change events so views can redraw. Game code asks it about walls and trenches
 * through the collision helpers, which turn pixel rectangles and points into grid cells. FromFile
 * and SaveToFile go through XmlSerializer, which calls back into ReadXml and WriteXml. ReadXml
 * accepts an older layout and the current one, while WriteXml always writes the current one.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Xna.Framework;
using System.Xml.Serialization;
using System.IO;
using System.Xml;
using System.Xml.Schema;

namespace Renrorio.MapData
{
    /// <summary>
    /// Grid arrays are indexed [x, y]. Width and height are fixed once a constructor or ReadXml has
    /// run. The things list and the script table must exist before the thing and script members are
    /// used: the public constructor and ReadXml create them, CreateTileSelectorFloor does not.
    /// </summary>
    public class Floor : IXmlSerializable, IScriptDefinitionProvider
    {
        /// <summary>
        /// Set only by the constructors and the XML readers; TileSheetName exposes it read-only.
        /// </summary>
        private string tileSheetName;
        /// <summary>
        /// Read from the optional AutoFarmBudget attribute and always written back by WriteXml;
        /// stays 0 when a file omits it.
        /// </summary>
        public int AutoFarmBudget;
        /// <summary>
        /// Folder shared by every floor for loading and saving. It must be set before FromFile or
        /// SaveToFile is called, because both join it to the file name with "/".
        /// </summary>
        public static string FloorDataPath;

        #region Events.
        public event TileSelectedEventHandler TileChanged;
        public event CollisionEventHandler CollisionChanged;
        /// <summary>
        /// Raised with null arguments by the BaseLayerTile, BaseLayerScrollLock and
        /// BaseLayerAutoScrollSpeed setters, after the new value has been stored.
        /// </summary>
        public event EventHandler BaseLayerChanged;
        /// <summary>
        /// Raised with null arguments after every add, remove or toggle of a thing, and by
        /// RefreshThingsList when callers change a thing in place.
        /// </summary>
        public event EventHandler ThingsListChanged;
        #endregion

        #region Properties.
        public string FullName { get; set; }
        public string TileSheetName
        {
            get { return this.tileSheetName; }
        }
        private TileIndex _baseLayerTile;
        public TileIndex BaseLayerTile
        {
            get { return this._baseLayerTile; }
            // The event fires even when the new value equals the old one.
            set { this._baseLayerTile = value; if (this.BaseLayerChanged != null) this.BaseLayerChanged(this, null); }
        }
        private bool _baseLayerScrollLock = false;
        public bool BaseLayerScrollLock
        {
            get { return this._baseLayerScrollLock; }
            set { this._baseLayerScrollLock = value; if (this.BaseLayerChanged != null) this.BaseLayerChanged(this, null); }
        }

        /// <summary>
        /// Kept as a float vector but saved in sixteenths: WriteXml stores (int)(speed * 16) and
        /// the reader divides by 16, so 0.5 survives a round trip while 0.3 comes back as 0.25.
        /// </summary>
        private Vector2 _baseLayerAutoScrollSpeed;
        public Vector2 BaseLayerAutoScrollSpeed
        {
            get { return this._baseLayerAutoScrollSpeed; }
            set { this._baseLayerAutoScrollSpeed = value; if (this.BaseLayerChanged != null) this.BaseLayerChanged(this, null); }
        }
        private TileIndex[,] _floorLayer;
        /// <summary>
        /// Returns the live array, so writes through it change the floor without raising
        /// TileChanged; SetTile is the path that notifies listeners.
        /// </summary>
        public TileIndex[,] FloorLayer
        {
            get { return this._floorLayer; }
        }
        private TileIndex[,] _skyLayer;
        public TileIndex[,] SkyLayer
        {
            get { return this._skyLayer; }
        }
        /// <summary>
        /// Saved by name and parsed case-insensitively when loaded.
        /// </summary>
        public Songs BGM;
        #endregion

        #region Scripts.
        /// <summary>
        /// Filled only by the old-format reader, with a later entry for the same gate group
        /// replacing an earlier one. WriteXml does not write this table.
        /// </summary>
        public Dictionary<GateGroups, DialogScripts> DialogSequences = new Dictionary<GateGroups, DialogScripts>();
        /// <summary>
        /// One script per gate group. Entries are created on demand by GetScript, by adding a
        /// trigger or gate, or by loading, and are never removed here.
        /// </summary>
        private Dictionary<GateGroups, ScriptDefinition> _scripts;
        /// <summary>
        /// Returns the dictionary's live value collection rather than a copy, so adding a script
        /// while enumerating it will throw.
        /// </summary>
        public IEnumerable<ScriptDefinition> GetScripts()
        {
            return this._scripts.Values;
        }
        /// <summary>
        /// Never returns null: an unknown group gets an empty ScriptDefinition, which is stored and
        /// later saved by WriteXml.
        /// </summary>
        public ScriptDefinition GetScript(GateGroups group)
        {
            if (!this._scripts.ContainsKey(group))
                this._scripts[group] = new ScriptDefinition(group);
            return this._scripts[group];
        }
        #endregion

        #region Things.
        /// <summary>
        /// Every placed object on the floor; several things may share a grid position.
        /// </summary>
        private List<ThingDefinition> _things;
        /// <summary>
        /// Acts as a toggle. If any trigger, or a gate of the same gate group, already sits at
        /// def's position, that thing is removed and def is not added. Otherwise def is added and
        /// its gate group gets a script entry. ThingsListChanged fires in both cases.
        /// </summary>
        public void AddOrToggleTrigger(TriggerDefinition def)
        {
            ThingDefinition td = null;
            foreach (var thing in this._things)
                if (thing.GridPosition == def.GridPosition)
                {
                    // When several things match, the last one in list order is the one removed.
                    if (thing is TriggerDefinition)
                        td = thing;
                    else if (thing is GateDefinition && (thing as GateDefinition).GateGroup == def.GateGroup)
                        td = thing;
                }

            // Removing a thing leaves its group's script in place, so scripts outlive their last
            // trigger or gate.
            if (td != null)
                this._things.Remove(td);
            else
            {
                this._things.Add(def);
                if (!this._scripts.ContainsKey(def.GateGroup))
                    this._scripts[def.GateGroup] = new ScriptDefinition(def.GateGroup);
            }
            if (this.ThingsListChanged != null)
                this.ThingsListChanged(this, null);
        }
        /// <summary>
        /// Mirror of AddOrToggleTrigger with the roles swapped: any gate, or a trigger of the same
        /// gate group, at def's position is removed; otherwise def is added and its group's script
        /// is ensured.
        /// </summary>
        public void AddOrToggleGate(GateDefinition def)
        {
            ThingDefinition td = null;
            foreach (var thing in this._things)
                if (thing.GridPosition == def.GridPosition)
                {
                    if (thing is GateDefinition)
                        td = thing;
                    else if (thing is TriggerDefinition && (thing as TriggerDefinition).GateGroup == def.GateGroup)
                        td = thing;
                }

            if (td != null)
                this._things.Remove(td);
            else
            {
                this._things.Add(def);
                if (!this._scripts.ContainsKey(def.GateGroup))
                    this._scripts[def.GateGroup] = new ScriptDefinition(def.GateGroup);
            }
            if (this.ThingsListChanged != null)
                this.ThingsListChanged(this, null);
        }
        
        #endregion

        #region Name
        public string Name
        {
            get
            {
                return this.name;
            }
        }
        #endregion

        #region Construction
        /// <summary>
        /// Cache for TilesToCheckFromPoint, keyed by pixel point. It is never cleared and grows by
        /// one entry per distinct point asked about.
        /// </summary>
        private Dictionary<Point, MapGridPosition[]> _tilesToCheckDictionary = new Dictionary<Point, MapGridPosition[]>();
        /// <summary>
        /// Sets only FullName; every other field stays unset until ReadXml fills it.
        /// </summary>
        private Floor()
        {
            this.FullName = "[Unnamed Floor]";
        }

        /// <summary>
        /// Builds a new editable floor. The chained constructor sizes the grids and marks every
        /// cell Passable; this body then puts fillTile in each floor cell and tile (0,15) in each
        /// sky cell, sets base tile (0,1), and creates empty thing and script collections.
        /// </summary>
        public Floor(string tileSheetName, int width, int height, TileIndex fillTile)
            : this(tileSheetName, width, height)
        {
            for (int y=0; y<height; y++)
            {
                for (int x=0; x<width; x++)
                {
                    this._floorLayer[x, y] = fillTile;
                    this._skyLayer[x, y] = new TileIndex(0, 15);
                }
            }
            this._baseLayerTile = new TileIndex(0, 1);
            this._things = new List<ThingDefinition>();
            this._scripts = new Dictionary<GateGroups, ScriptDefinition>();
        }

        /// <summary>
        /// Allocates the three grids at width x height and marks every collision cell Passable. The
        /// floor cells get a default TileIndex and the sky cells are left for the caller to fill.
        /// </summary>
        private Floor(string tileSheetName, int width, int height)
        {
            this.gridWidth = width;
            this.gridHeight = height;
            this.tileSheetName = tileSheetName;

            this._floorLayer = new TileIndex[this.gridWidth, this.gridHeight];
            this._skyLayer = new TileIndex[this.gridWidth, this.gridHeight];
            this.collisionMap = new CollisionTypes[this.gridWidth, this.gridHeight];

            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    this._floorLayer[x, y] = new TileIndex();
                    this.collisionMap[x, y] = CollisionTypes.Passable;
                }
            }
        }

        /// <summary>
        /// Builds a floor whose cell (x, y) holds tile index (x, y), so drawing it shows the tile
        /// sheet laid out cell for cell, for picking tiles. The sheet name gets ".collisions"
        /// appended. The things list and script table stay null on this floor.
        /// </summary>
        public static Floor CreateTileSelectorFloor(int width, int height, string sheetName)
        {
            var result = new Floor(sheetName+".collisions", width, height);
            for (int y = 0; y < result.GridHeight; y++)
            {
                for (int x = 0; x < result.GridWidth; x++)
                {
                    result._floorLayer[x, y] = new TileIndex(x, y);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns null only when the file is missing. Parse errors are not caught. The path is
        /// FloorDataPath, "/" and the name, as SaveToFile writes it.
        /// </summary>
        public static Floor FromFile(string floorName)
        {
            // Same path pattern SaveToFile writes to, e.g. FloorDataPath "data" and name "cave"
            // give "data/cave.floor.xml".
            string filename = FloorDataPath + "/" + floorName + ".floor.xml";
            try
            {
                using (FileStream stream = File.OpenRead(filename))
                {
                    XmlSerializer ser = new XmlSerializer(typeof(Floor));
                    var loadedFloor = (Floor)ser.Deserialize(stream);
                    // The name is not stored in the XML, so it is restored from the requested file
                    // name; floors built any other way have a null Name.
                    loadedFloor.name = floorName;
                    return loadedFloor;
                }
            }
            catch (FileNotFoundException)
            {
                return null;
            }
        }
        #endregion

        #region ThingDefinitions
        /// <summary>
        /// Matches on the exact runtime type, so a subclass of definitionType does not match. It
        /// removes only the first match and returns whether one was found.
        /// </summary>
        public bool RemoveThingAt(MapGridPosition position, Type definitionType)
        {
            // Walks a copied array, so the removal inside the loop does not disturb the
            // enumeration.
            foreach (var def in this.GetThings())
                if (def.GetType()==definitionType && def.GridPosition == position)
                {
                    this.RemoveThing(def);
                    return true;
                }
            return false;
        }

        /// <summary>
        /// Returns the first spawner at the position in list order, or null; GetGateAt and
        /// GetDecorationAt below work the same way for their types.
        /// </summary>
        public SpawnerDefinition GetSpawnerAt(MapGridPosition position)
        {
            foreach (var def in this._things)
                if (def is SpawnerDefinition && def.GridPosition == position)
                    return def as SpawnerDefinition;
            return null;
        }

        public GateDefinition GetGateAt(MapGridPosition position)
        {
            foreach (var def in this._things)
                if (def is GateDefinition && def.GridPosition == position)
                    return (def as GateDefinition);
            return null;
        }

        public DecorationDefinition GetDecorationAt(MapGridPosition position)
        {
            foreach (var def in this._things)
                if (def is DecorationDefinition && def.GridPosition == position)
                    return (def as DecorationDefinition);
            return null;
        }

        /// <summary>
        /// A fresh copy each call: changing the array does not change the floor, but the
        /// definitions in it are the live objects.
        /// </summary>
        public ThingDefinition[] GetThings()
        {
            return this._things.ToArray();
        }

        public void RefreshThingsList()
        {
            if (this.ThingsListChanged != null)
                this.ThingsListChanged(this, null);
        }

        public void AddThing(ThingDefinition def)
        {
            this._things.Add(def);
            this.RefreshThingsList();
        }

        /// <summary>
        /// ThingsListChanged fires even when def was not in the list.
        /// </summary>
        public void RemoveThing(ThingDefinition def)
        {
            if (this._things.Contains(def))
                this._things.Remove(def);

            this.RefreshThingsList();
        }

        #endregion

        #region Collisions
        private CollisionTypes[,] collisionMap;
        /// <summary>
        /// Returns the live array, so writes through it skip the CollisionChanged event that
        /// SetCollision raises.
        /// </summary>
        public CollisionTypes[,] GetCollisionMap() { return this.collisionMap; }
        #endregion

        #region Saving
        /// <summary>
        /// File.Create overwrites any existing file. XmlSerializer wraps the output of WriteXml in
        /// its own root element, which ReadXml steps over on load.
        /// </summary>
        public void SaveToFile(string floorName)
        {
            using (FileStream stream = File.Create(FloorDataPath + "/"+floorName + ".floor.xml"))
            {
                XmlSerializer ser = new XmlSerializer(this.GetType());
                ser.Serialize(stream, this);
            }
        }
        #endregion

        #region Tiles and tilesets.
        private int gridWidth;
        public int GridWidth
        {
            get { return this.gridWidth; }
        }
        private int gridHeight;
        public int GridHeight
        {
            get { return this.gridHeight; }
        }
        /// <summary>
        /// Positions are not bounds-checked, so an off-grid position throws from the array access.
        /// A layer other than floor or sky throws ArgumentOutOfRangeException.
        /// </summary>
        public TileIndex GetTile(FloorBackgroundLayers layer, MapGridPosition position)
        {
            if (layer == FloorBackgroundLayers.FloorLayer)
                return this._floorLayer[position.X, position.Y];
            else if (layer == FloorBackgroundLayers.SkyLayer)
                return this._skyLayer[position.X, position.Y];
            else
                throw new ArgumentOutOfRangeException("layer");
        }
        /// <summary>
        /// TileChanged is raised after the store, carrying the new index and position. For a layer
        /// other than floor or sky nothing is stored but the event still fires.
        /// </summary>
        public void SetTile(FloorBackgroundLayers layer, MapGridPosition position, TileIndex newIndex)
        {
            if (layer == FloorBackgroundLayers.FloorLayer)
                this._floorLayer[position.X, position.Y] = newIndex;
            else if (layer == FloorBackgroundLayers.SkyLayer)
                this._skyLayer[position.X, position.Y] = newIndex;

            if (this.TileChanged != null)
                this.TileChanged(this, new TileSelectedEventArgs(newIndex, position));
        }
        #endregion

        #region Player start position
        private MapGridPosition playerStartPosition;
        public MapGridPosition PlayerStartPosition
        {
            get { return this.playerStartPosition; }
            set { this.playerStartPosition = value; }
        }

        #endregion

        #region Collisions
        /// <summary>
        /// Any cell off the grid reads as Wall, so movement code can probe past the edges without
        /// range checks.
        /// </summary>
        public CollisionTypes GetCollision(MapGridPosition gridPosition)
        {
            if (gridPosition.X < 0 || gridPosition.X >= this.GridWidth || gridPosition.Y < 0 || gridPosition.Y >= this.GridHeight)
                return CollisionTypes.Wall;
            else
                return this.collisionMap[gridPosition.X, gridPosition.Y];
        }

        /// <summary>
        /// Unlike GetCollision, there is no range check here: an off-grid position reaches the
        /// array directly and throws IndexOutOfRangeException before the event is raised.
        /// </summary>
        public void SetCollision(MapGridPosition gridPosition, CollisionTypes collision)
        {
            this.collisionMap[gridPosition.X, gridPosition.Y] = collision;
            if (this.CollisionChanged != null)
                this.CollisionChanged(this, new CollisionEventArgs(gridPosition, collision));
        }

        #endregion

        #region Total area
        /// <summary>
        /// Pixel bounds of the whole floor at 16 pixels per cell, computed on first use and then
        /// cached.
        /// </summary>
        private Rectangle totalArea;
        public Rectangle TotalArea
        {
            get
            {
                // Rectangle.Empty doubles as the "not yet computed" marker, so a 0 x 0 floor is
                // recomputed on every read.
                if (this.totalArea == Rectangle.Empty)
                {
                    this.totalArea = new Rectangle(0, 0, this.GridWidth * 16, this.GridHeight * 16);
                }
                return this.totalArea;
            }
        }

        #endregion

        #region Collisions

        /// <summary>
        /// Offsets from the cell holding a rectangle's top-left corner: that cell, the one below,
        /// the one to the right and the diagonal one, in this order.
        /// </summary>
        private static Point[] TilesToCheck = 
        {
            new Point(0,0), new Point(0,1),
            new Point(1,0), new Point(1,1)
        };
        /// <summary>
        /// Tests a pixel rectangle against the collision map. Any part outside the floor counts as
        /// a wall and returns MapGridPosition.Empty. Otherwise it looks only at the four cells
        /// named by TilesToCheck and returns the first one that overlaps the rectangle and is Wall
        /// or Trench, setting the matching flag. At most one flag is set, and Empty is returned
        /// when nothing blocks.
        /// </summary>
        public MapGridPosition CheckWallCollision(Rectangle checkArea, out bool wallFound, out bool trenchFound)
        {
            MapGridPosition result = MapGridPosition.Empty;
            wallFound = false;
            trenchFound = false;

            // outside of floor is a wall
            if (!this.TotalArea.Contains(checkArea))
            {
                wallFound = true;
                return result;
            }

            for (int checkPointsIndex = 0; checkPointsIndex < TilesToCheck.Length; checkPointsIndex++)
            {
                // For checkArea (20,30,10,10) the corner cell is (1,1), so cells (1,1), (1,2),
                // (2,1) and (2,2) are examined.
                MapGridPosition currentBlockPosition = new MapGridPosition(checkArea.X / 16 + TilesToCheck[checkPointsIndex].X, 
                            checkArea.Y / 16 + TilesToCheck[checkPointsIndex].Y);
                
                CollisionTypes collision;
                // Tiles past the last column or row count as Wall.
                if (currentBlockPosition.X > this.collisionMap.GetUpperBound(0)
                    || currentBlockPosition.Y > this.collisionMap.GetUpperBound(1))
                    collision = CollisionTypes.Wall;
                else
                    collision = this.collisionMap[currentBlockPosition.X, currentBlockPosition.Y];

                // Pixel bounds of the cell, used to drop neighbours the rectangle does not
                // actually reach.
                Rectangle tileArea = new Rectangle(currentBlockPosition.X * 16, currentBlockPosition.Y * 16, 16, 16);
                Rectangle intersection = Rectangle.Intersect(checkArea, tileArea);

                // Continuing the (20,30,10,10) example: cell (1,1) overlaps in a 10 x 2 strip and
                // (1,2) in a 10 x 8 strip, while (2,1) and (2,2) start at x 32 and are skipped. A
                // rectangle ending exactly on a cell edge gives a zero-width intersection and does
                // not count.
                if (intersection.Width > 0 && intersection.Height > 0)
                {
                    // The first blocking cell in TilesToCheck order wins, so a trench found first
                    // hides a wall in a later cell.
                    if (collision == CollisionTypes.Wall)
                    {
                        wallFound = true;
                        return currentBlockPosition;
                    }
                    else if (collision == CollisionTypes.Trench)
                    {
                        trenchFound = true;
                        return currentBlockPosition;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Maps a pixel point to the cells that could hold it. A point on a cell corner gives that
        /// single cell; any other point gives the 2 x 2 block whose top-left is the cell containing
        /// the point. Results are not clamped to the grid and are cached per point.
        /// </summary>
        public MapGridPosition[] TilesToCheckFromPoint(Point checkPoint)
        {
            if (this._tilesToCheckDictionary.ContainsKey(checkPoint))
                return this._tilesToCheckDictionary[checkPoint];

            MapGridPosition[] result;

            // Both coordinates must sit on a 16-pixel line; (16,20) is not a corner and yields
            // four cells.
            if (checkPoint.X % 16 == 0 &&
                checkPoint.Y % 16 == 0)
                result = new MapGridPosition[]{
                    new MapGridPosition(checkPoint.X/16, checkPoint.Y/16)
                };
            else
            {
                // actually check the four grid tiles nearest this check point.
                int totalWidth = 16;
                int totalHeight = 16;
                // For (20,32): leftX 1, rightX 2, topY 2, bottomY 3, giving (1,2), (2,2), (1,3)
                // and (2,3).
                int leftX = checkPoint.X / totalWidth;
                int rightX = leftX + 1;
                int topY = checkPoint.Y / totalHeight;
                int bottomY = topY + 1;
                result = new MapGridPosition[]{ new MapGridPosition(leftX, topY), new MapGridPosition(rightX, topY),
                                            new MapGridPosition(leftX, bottomY), new MapGridPosition(rightX, bottomY) };
            }
            // Callers get the cached array itself, so changing its elements changes what later
            // calls for the same point return.
            this._tilesToCheckDictionary[checkPoint] = result;
            return result;
        }


        #endregion


        #region Object Overrides
        /// <summary>
        /// E.g. "cave, Size: [20,15]"; the name part is empty for floors not loaded by FromFile.
        /// </summary>
        public override string ToString()
        {
            return this.Name + ", Size: [" + this.GridWidth + "," + this.GridHeight + "]";
        }
        #endregion

        #region IXmlSerializable Members

        /// <summary>
        /// No schema is offered; IXmlSerializable allows null here.
        /// </summary>
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Set only by FromFile and exposed read-only through Name.
        /// </summary>
        private string name;

        /// <summary>
        /// Fresh collections are made first because the parameterless constructor leaves them null.
        /// Read steps from XmlSerializer's wrapper element to the inner floor element, whose name
        /// picks the format: "Renrorio.Data.Floor" is the old layout and "Renrorio.MapData.Floor"
        /// is what WriteXml writes. Any other name leaves the floor unfilled.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            this._things = new List<ThingDefinition>();
            this._scripts = new Dictionary<GateGroups, ScriptDefinition>();
            reader.Read();
            if (reader.MoveToContent() == XmlNodeType.Element
                    && reader.LocalName == "Renrorio.Data.Floor")
            {
                this.ReadOldFloorData(reader);
            }
            else if (reader.LocalName == "Renrorio.MapData.Floor")
            {
                this.ReadNewFloorData(reader);
            }
        }

        /// <summary>
        /// Reads the layout WriteXml produces, in its fixed order: floor attributes, the TileMaps
        /// block, CollisionMap, ThingDefinitions, then ScriptDefinitions. Each block after the
        /// attributes is optional, but each check looks only at the current element, so a block out
        /// of this order is not read.
        /// </summary>
        private void ReadNewFloorData(XmlReader reader)
        {
            if (reader.IsEmptyElement)
                throw new Exception("Floor data not found in xml file!");

            this.tileSheetName = reader["TileSheet"];
            // Width and Height are required; a missing attribute makes Int32.Parse throw. The
            // optional attributes that follow keep their defaults when absent.
            this.gridWidth = Int32.Parse(reader["Width"]);
            this.gridHeight = Int32.Parse(reader["Height"]);
            if (reader["AutoFarmBudget"] != null)
                AutoFarmBudget = Int32.Parse(reader["AutoFarmBudget"]);
            if (reader["BGM"] != null)
                this.BGM = (Songs)Enum.Parse(typeof(Songs), reader["BGM"], true);
            if (reader["PlayerStartPosition"] != null)
                this.playerStartPosition = MapGridPosition.FromString(reader["PlayerStartPosition"]);
            if (reader["FullName"] != null)
                this.FullName = reader["FullName"];

            // Sized from the attributes just read, so the layer strings must hold at least width x
            // height entries.
            this._floorLayer = new TileIndex[this.gridWidth, this.gridHeight];
            this._skyLayer = new TileIndex[this.gridWidth, this.gridHeight];

            reader.Read();
            if (reader.MoveToContent() == XmlNodeType.Element && reader.LocalName == "TileMaps")
            {
                reader.ReadStartElement();
                if (reader.MoveToContent() == XmlNodeType.Element && reader.LocalName == "BaseLayer")
                {
                    // Both attributes are required once BaseLayer is present; bool.Parse accepts
                    // the "True" and "False" that WriteXml writes.
                    this._baseLayerTile = TileIndex.FromString(reader["BaseLayerTileIndex"]);
                    this._baseLayerScrollLock = bool.Parse(reader["BaseLayerScrollLock"]);
                    reader.ReadStartElement();
                    // Converts the saved sixteenths back to the float speed, e.g. X "8" becomes
                    // 0.5.
                    if (reader.MoveToContent() == XmlNodeType.Element && reader.LocalName == "AutoScrollSpeed")
                        this._baseLayerAutoScrollSpeed = new Vector2(Int32.Parse(reader["X"]) / 16f, Int32.Parse(reader["Y"]) / 16f);
                    // These two Reads step past the AutoScrollSpeed element and then past the
                    // BaseLayer end tag, matching the nesting WriteXml emits.
                    reader.Read();
                }
                reader.Read();

                if (reader.MoveToContent() == XmlNodeType.Element && reader.LocalName == "FloorLayer")
                {
                    // Each cell is written as "x,y;", so the trailing ";" leaves one extra empty
                    // entry after splitting, which the loops never reach.
                    string fileLoadString = reader.ReadElementContentAsString();
                    var tiles = fileLoadString.Split(';');
                    // Row-major: on a 3-wide floor, cell (1,2) is entry 1 + 2*3 = 7.
                    for (int y = 0; y < this.gridHeight; y++)
                    {
                        for (int x = 0; x < this.gridWidth; x++)
                        {
                            this._floorLayer[x, y] = TileIndex.FromString(tiles[x + y * this.gridWidth]);
                        }
                    }
                }

                if (reader.MoveToContent() == XmlNodeType.Element && reader.LocalName == "SkyLayer")
                {
                    string fileLoadString = reader.ReadElementContentAsString();
                    var tiles = fileLoadString.Split(';');
                    for (int y = 0; y < this.gridHeight; y++)
                    {
                        for (int x = 0; x < this.gridWidth; x++)
                        {
                            this._skyLayer[x, y] = TileIndex.FromString(tiles[x + y * this.gridWidth]);
                        }
                    }
                }
                // Closes TileMaps, so the reader moves on to the collision block.
                reader.ReadEndElement();
            }
            // When the CollisionMap element is missing, every cell keeps the enum's zero value.
            this.collisionMap = new CollisionTypes[this.gridWidth, this.gridHeight];

            if (reader.MoveToContent() == XmlNodeType.Element && reader.LocalName == "CollisionMap")
            {
                string fileLoadString = reader.ReadElementContentAsString();
                for (int y = 0; y < this.gridHeight; y++)
                {
                    for (int x = 0; x < this.gridWidth; x++)
                    {
                        // One character per cell, parsed as a numeric enum value, with the same
                        // row-major index as the tile layers.
                        string loadSlice = fileLoadString[x + y * this.gridWidth].ToString();
                        this.collisionMap[x, y] = (CollisionTypes)Enum.Parse(typeof(CollisionTypes), loadSlice, true);
                    }
                }
            }

            this._things = new List<ThingDefinition>();
            if (reader.MoveToContent() == XmlNodeType.Element && reader.LocalName == "ThingDefinitions")
            {
                if (!reader.IsEmptyElement)
                {
                    // Each pass steps the reader forward one node and hands it to
                    // ThingDefinition.FromXml, which reads one definition; null results are
                    // dropped.
                    while (reader.IsStartElement())
                    {
                        reader.Read();
                        var thingDef = ThingDefinition.FromXml(reader);
                        if (thingDef != null)
                            this._things.Add(thingDef);
                    }
                    reader.ReadEndElement();
                }
                else
                    reader.ReadStartElement();
            }

            if (reader.MoveToContent() == XmlNodeType.Element && reader.LocalName == "ScriptDefinitions")
            {
                if (!reader.IsEmptyElement)
                {
                    reader.Read();
                    while (reader.IsStartElement())
                    {
                        // Scripts are keyed by gate group with Dictionary.Add, so two scripts for
                        // the same group make loading throw.
                        var scriptDef = ScriptDefinition.FromXml(reader);
                        if (scriptDef != null)
                            this._scripts.Add(scriptDef.GateGroup, scriptDef);
                        reader.Read();
                    }
                    reader.ReadEndElement();
                }
                else
                    reader.ReadStartElement();
            }
        }

        /// <summary>
        /// Loads Floors that are in the old format.
        /// </summary>
        private void ReadOldFloorData(XmlReader reader)
        {
            // The old layout has only a floor layer, so every sky cell gets (0,15), as the editing
            // constructor does. No base-layer settings or FullName are read, so those keep the
            // values left by the parameterless constructor. Blocks follow a fixed order and each
            // one is optional.
            if (reader.IsEmptyElement)
                throw new Exception("Floor data not found in xml file!");

            this.tileSheetName = reader["TileSheet"];
            this.gridWidth = Int32.Parse(reader["Width"]);
            this.gridHeight = Int32.Parse(reader["Height"]);
            if (reader["AutoFarmBudget"] != null)
                AutoFarmBudget = Int32.Parse(reader["AutoFarmBudget"]);
            if (reader["BGM"] != null)
                this.BGM = (Songs)Enum.Parse(typeof(Songs), reader["BGM"], true);

            this._floorLayer = new TileIndex[this.gridWidth, this.gridHeight];
            this._skyLayer = new TileIndex[this.gridWidth, this.gridHeight];
            
            reader.Read();
            if (reader.MoveToContent() == XmlNodeType.Element && reader.LocalName == "TileMap")
            {
                string fileLoadString = reader.ReadElementContentAsString();
                string[] tiles = fileLoadString.Split(';');
                for (int y = 0; y < this.gridHeight; y++)
                {
                    for (int x = 0; x < this.gridWidth; x++)
                    {
                        this._floorLayer[x, y] = TileIndex.FromString(tiles[x + y * this.gridWidth]);
                        this._skyLayer[x, y] =new TileIndex(0,15);
                    }
                }
            }
            this.collisionMap = new CollisionTypes[this.gridWidth, this.gridHeight];

            if (reader.MoveToContent() == XmlNodeType.Element && reader.LocalName == "CollisionMap")
            {
                string fileLoadString = reader.ReadElementContentAsString();
                for (int y = 0; y < this.gridHeight; y++)
                {
                    for (int x = 0; x < this.gridWidth; x++)
                    {
                        string loadSlice = fileLoadString[x + y * this.gridWidth].ToString();
                        this.collisionMap[x, y] = (CollisionTypes)Enum.Parse(typeof(CollisionTypes), loadSlice, true);
                    }
                }
            }

            // Each spawner element must carry GridPosition, MonsterType, TotalMonsters,
            // SpawnInterval and TileIndex; a missing numeric attribute makes parsing throw.
            if (reader.MoveToContent() == XmlNodeType.Element && reader.LocalName == "MonsterSpawners")
            {
                if (!reader.IsEmptyElement)
                {
                    reader.ReadStartElement();
                    while (reader.MoveToContent() == XmlNodeType.Element && reader.LocalName == "Renrorio.Data.SpawnerDefinition")
                    {
                        SpawnerDefinition spawner = new SpawnerDefinition();
                        spawner.GridPosition = MapGridPosition.FromString(reader["GridPosition"]);
                        // The exact, case-sensitive name "Moblin" is mapped to Zombie; every other
                        // name is parsed case-insensitively as a CreatureTypes value.
                        if (reader["MonsterType"] == "Moblin")
                            spawner.MonsterType = CreatureTypes.Zombie;
                        else
                            spawner.MonsterType = (CreatureTypes)Enum.Parse(typeof(CreatureTypes), reader["MonsterType"], true);
                        spawner.TotalMonsters = Int32.Parse(reader["TotalMonsters"]);
                        spawner.SpawnInterval = Int32.Parse(reader["SpawnInterval"]);
                        spawner.TileIndex = TileIndex.FromString(reader["TileIndex"]);
                        this._things.Add(spawner);
                        reader.ReadStartElement();
                    }
                    reader.ReadEndElement();
                }
                else
                    reader.ReadStartElement();
            }

            if (reader.MoveToContent() == XmlNodeType.Element && reader.LocalName == "GateGroupItems")
            {
                if (!reader.IsEmptyElement)
                {
                    reader.ReadStartElement();
                    // Every child must have TileIndex and GateGroup attributes, which are parsed
                    // before its element name is checked. Children that are neither a trigger nor
                    // a gate are passed over.
                    while (reader.MoveToContent() == XmlNodeType.Element)
                    {
                        TileIndex tileIndex = TileIndex.FromString(reader["TileIndex"]);
                        GateGroups gateGroup = (GateGroups)Enum.Parse(typeof(GateGroups), reader["GateGroup"], true);
                        // Each trigger or gate also makes sure its gate group has a script, as the
                        // toggle methods do.
                        if (reader.LocalName == "Renrorio.Data.TriggerDefinition")
                        {
                            var trigger = new TriggerDefinition(gateGroup, tileIndex);
                            trigger.GridPosition = MapGridPosition.FromString(reader["GridPosition"]);
                            this._things.Add(trigger);
                            if (!this._scripts.ContainsKey(trigger.GateGroup))
                                this._scripts[trigger.GateGroup] = new ScriptDefinition(trigger.GateGroup);
                        }
                        else if (reader.LocalName == "Renrorio.Data.GateDefinition")
                        {
                            var gate = new GateDefinition(gateGroup, tileIndex);
                            gate.GridPosition = MapGridPosition.FromString(reader["GridPosition"]);
                            this._things.Add(gate);
                            if (!this._scripts.ContainsKey(gate.GateGroup))
                                this._scripts[gate.GateGroup] = new ScriptDefinition(gate.GateGroup);
                        }

                        reader.ReadStartElement();
                    }
                    reader.ReadEndElement();
                }
                else
                    reader.ReadStartElement();
            }

            // Positioned on an end tag, nothing else in the floor element remains to be read, so
            // the optional blocks below are skipped.
            if (reader.NodeType == XmlNodeType.EndElement)
                return;

            if (reader.MoveToContent() == XmlNodeType.Element && reader.LocalName == "PlayerStartPosition")
            {
                this.playerStartPosition = MapGridPosition.FromString(reader["GridPosition"]);
                reader.ReadStartElement();
            }

            // A merchant position becomes a ShopDefinition thing and an exit position an
            // ExitDefinition thing, so both show up in the things list.
            if (reader.MoveToContent() == XmlNodeType.Element && reader.LocalName == "MerchantPosition")
            {
                MapGridPosition position = MapGridPosition.FromString(reader["GridPosition"]);
                var shopDef = new ShopDefinition();
                shopDef.GridPosition = position;
                this._things.Add(shopDef);
                reader.ReadStartElement();
            }

            if (reader.MoveToContent() == XmlNodeType.Element && reader.LocalName == "ExitPosition")
            {
                MapGridPosition position = MapGridPosition.FromString(reader["GridPosition"]);
                var exitDef = new ExitDefinition();
                exitDef.GridPosition = position;
                this._things.Add(exitDef);
                reader.ReadStartElement();
            }

            // Each child needs GridPosition, ItemType and Value; each becomes one
            // PickupItemDefinition.
            if (reader.MoveToContent() == XmlNodeType.Element && reader.LocalName == "VisibleItems")
            {
                if (!reader.IsEmptyElement)
                {
                    reader.ReadStartElement();
                    while (reader.MoveToContent() == XmlNodeType.Element)
                    {
                        MapGridPosition position = MapGridPosition.FromString(reader["GridPosition"]);
                        VisibleItemTypes visType = (VisibleItemTypes)Enum.Parse(typeof(VisibleItemTypes), reader["ItemType"], true);
                        int value = Int32.Parse(reader["Value"]);
                        PickupItemDefinition pickupDef = new PickupItemDefinition(visType, position, value);
                        this._things.Add(pickupDef);
                        reader.ReadStartElement();
                    }
                    reader.ReadEndElement();
                }
                else
                    reader.ReadStartElement();
            }

            if (reader.MoveToContent() == XmlNodeType.Element && reader.LocalName == "DialogScripts")
            {
                if (!reader.IsEmptyElement)
                {
                    reader.ReadStartElement();
                    while (reader.MoveToContent() == XmlNodeType.Element)
                    {
                        GateGroups gateGroup = (GateGroups)Enum.Parse(typeof(GateGroups), reader["GateGroup"], true);
                        DialogScripts script = (DialogScripts)Enum.Parse(typeof(DialogScripts), reader["Script"], true);
                        // The indexer lets a later entry for the same gate group replace an
                        // earlier one rather than throw.
                        this.DialogSequences[gateGroup] = script;
                        reader.ReadStartElement();
                    }
                    reader.ReadEndElement();
                }
                else
                    reader.ReadStartElement();
            }
        }

        /// <summary>
        /// Writes the current layout that ReadNewFloorData reads, in the same order.
        /// DialogSequences and the floor's Name are not written.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            // The element is named with the runtime type's full name, which ReadXml compares
            // against "Renrorio.MapData.Floor" to pick the reader.
            writer.WriteStartElement(this.GetType().ToString());
            writer.WriteAttributeString("TileSheet", this.tileSheetName);
            writer.WriteAttributeString("Width", this.GridWidth.ToString());
            writer.WriteAttributeString("Height", this.GridHeight.ToString());
            writer.WriteAttributeString("AutoFarmBudget", this.AutoFarmBudget.ToString());
            writer.WriteAttributeString("BGM", this.BGM.ToString());
            // Always written, so a reloaded floor keeps its start cell even when it was never set.
            writer.WriteAttributeString("PlayerStartPosition", this.PlayerStartPosition.ToString());
            writer.WriteAttributeString("FullName", this.FullName);

            writer.WriteStartElement("TileMaps");
            writer.WriteStartElement("BaseLayer");
            writer.WriteAttributeString("BaseLayerTileIndex", this._baseLayerTile.ToString());
            writer.WriteAttributeString("BaseLayerScrollLock", this._baseLayerScrollLock.ToString());
            writer.WriteStartElement("AutoScrollSpeed");
            // Truncated to whole sixteenths, so fractions finer than 1/16 are lost when the floor
            // is saved.
            writer.WriteAttributeString("X", ((int)(this._baseLayerAutoScrollSpeed.X * 16)).ToString());
            writer.WriteAttributeString("Y", ((int)(this._baseLayerAutoScrollSpeed.Y * 16)).ToString());
            writer.WriteEndElement();
            writer.WriteEndElement();

            // Both layer strings are built in the same row-major pass, one "x,y;" entry per cell,
            // e.g. a 2 x 1 floor gives "0,0;3,1;".
            StringBuilder stringbuilder = new StringBuilder();
            StringBuilder skyStringbuilder = new StringBuilder();
            for (int y = 0; y < this.GridHeight; y++)
            {
                for (int x = 0; x < this.GridWidth; x++)
                {
                    stringbuilder.Append(this._floorLayer[x, y].X.ToString()+","+this._floorLayer[x, y].Y.ToString()+";");
                    skyStringbuilder.Append(this._skyLayer[x, y].X.ToString()+","+ this._skyLayer[x, y].Y.ToString()+";");
                }
            }
            writer.WriteStartElement("FloorLayer");
            writer.WriteString(stringbuilder.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("SkyLayer");
            writer.WriteString(skyStringbuilder.ToString());
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteStartElement("CollisionMap");

            for (int y = 0; y < this.GridHeight; y++)
            {
                for (int x = 0; x < this.GridWidth; x++)
                {
                    // Cells are written back to back with no separator, which the reader relies on
                    // by taking one character per cell.
                    writer.WriteString(((int)this.collisionMap[x,y]).ToString());
                }
            }
            writer.WriteEndElement();

            // Both blocks are left out entirely when empty or null, which the reader accepts
            // because it treats them as optional.
            if (this._things != null && this._things.Count > 0)
            {
                writer.WriteStartElement("ThingDefinitions");
                foreach (var def in this._things)
                    def.WriteXml(writer);
                writer.WriteEndElement();
            }
            if (this._scripts != null && this._scripts.Count > 0)
            {
                writer.WriteStartElement("ScriptDefinitions");
                foreach (var def in this._scripts.Values)
                    def.WriteXml(writer);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        #endregion
    }
}
