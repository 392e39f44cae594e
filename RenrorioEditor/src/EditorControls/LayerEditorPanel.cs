/*
 * Shows one Floor in a scrolling WinForms panel and edits it with the mouse. SetFloor loads the
 * floor's tileset and sizes the scroll area, and SetEditor picks the mode that EditAt follows.
 * PositionAt turns panel points into grid cells, giving Empty off the floor; a press edits that
 * cell and a move tracks the highlighted one. Each change calls Invalidate, and OnPaint redraws
 * the cells in the clip rectangle, then the thing markers, the player start and the highlight.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Renrorio.MapData;

namespace Renrorio.Editor.EditorControls
{
    /// <summary>
    /// The scrollable floor view: draws the floor layer from the tileset, the things as markers and
    /// the collision overlay, and edits the floor by mode on a click.
    /// </summary>
    public class LayerEditorPanel : Panel
    {
        /// <summary>
        /// Tiles are 16 pixels both in the tileset and on screen, so the view is drawn at 1:1 and a
        /// floor pixel divided by 16 gives its grid cell.
        /// </summary>
        private const int TileSize = 16;
        /// <summary>
        /// An alpha of 110 out of 255 lets the floor tiles show through the collision overlay.
        /// </summary>
        private static readonly Brush WallBrush = new SolidBrush(Color.FromArgb(110, Color.Red));
        private static readonly Brush TrenchBrush = new SolidBrush(Color.FromArgb(110, Color.Blue));
        private static readonly Brush GateBrush = new SolidBrush(Color.FromArgb(110, Color.Yellow));

        private Floor _floor;
        private Bitmap _tileset;
        private EditModes _editMode;
        private bool _showCollision;
        private MapGridPosition _highlightPosition = MapGridPosition.Empty;

        public LayerEditorPanel()
        {
            DoubleBuffered = true;
        }

        /// <summary>
        /// The tile that painting uses; a right click in tile mode picks it from the floor.
        /// </summary>
        public TileIndex FloorLayerTileIndex { get; set; }

        /// <summary>
        /// The group of the triggers and gates that clicks add.
        /// </summary>
        public GateGroups GateGroup { get; set; } = GateGroups.Blue;

        public MapGridPosition HighlightPosition
        {
            get { return _highlightPosition; }
        }

        public bool ShowCollision
        {
            get { return _showCollision; }
            set { _showCollision = value; Invalidate(); }
        }

        public void SetEditor(EditModes mode)
        {
            _editMode = mode;
            // Only collision mode shows the overlay; switching to any other mode hides it again.
            ShowCollision = mode == EditModes.CollisionMap;
        }

        public void SetFloor(Floor floor)
        {
            // The previous floor's bitmap is disposed before the next one is loaded.
            CleanUpResources();
            _floor = floor;
            _tileset = MainEditor.GetTilesetFromContent(floor.TileSheetName);
            // The scroll area is the floor in pixels: a 44 by 48 grid scrolls over 704 by 768.
            AutoScrollMinSize = new Size(floor.GridWidth * TileSize, floor.GridHeight * TileSize);
            Invalidate();
        }

        public void CleanUpResources()
        {
            if (_tileset != null)
                _tileset.Dispose();
            _tileset = null;
        }

        /// <summary>
        /// This method uses _floor without a check, so SetFloor must have run first.
        /// </summary>
        internal void EditAt(MapGridPosition position, bool leftClick)
        {
            switch (_editMode)
            {
                case EditModes.TileMap:
                    if (leftClick)
                        _floor.SetTile(FloorBackgroundLayers.FloorLayer, position, FloorLayerTileIndex);
                    else
                        FloorLayerTileIndex = _floor.GetTile(FloorBackgroundLayers.FloorLayer, position);
                    break;
                case EditModes.CollisionMap:
                    // A left click steps Passable to Wall to Trench. A left click on Trench or on
                    // any other type, and every right click, sets Passable.
                    CollisionTypes collision = CollisionTypes.Passable;
                    if (leftClick && _floor.GetCollision(position) == CollisionTypes.Passable)
                        collision = CollisionTypes.Wall;
                    else if (leftClick && _floor.GetCollision(position) == CollisionTypes.Wall)
                        collision = CollisionTypes.Trench;
                    _floor.SetCollision(position, collision);
                    break;
                case EditModes.Spawners:
                    // A right click removes a spawner; a left click adds one only on an empty
                    // cell, so clicks here never stack two.
                    if (!leftClick)
                        _floor.RemoveThingAt(position, typeof(SpawnerDefinition));
                    else if (_floor.GetSpawnerAt(position) == null)
                        _floor.AddThing(new SpawnerDefinition { GridPosition = position });
                    break;
                case EditModes.TriggersAndGates:
                    // Both go through Floor's AddOrToggle methods with the group picked in the
                    // selector.
                    if (leftClick)
                        _floor.AddOrToggleTrigger(new TriggerDefinition(GateGroup) { GridPosition = position });
                    else
                        _floor.AddOrToggleGate(new GateDefinition(GateGroup) { GridPosition = position });
                    break;
                case EditModes.SpecialPositions:
                    if (leftClick)
                        _floor.PlayerStartPosition = position;
                    break;
            }
            // The panel repaints after every edit, even one that changed nothing.
            Invalidate();
        }

        private MapGridPosition PositionAt(Point point)
        {
            // AutoScrollPosition is zero or negative, so subtracting it turns a panel point into a
            // floor pixel. For example, scrolled 32 pixels right, a click at x 10 is floor pixel
            // 42, which is column 2.
            int x = point.X - AutoScrollPosition.X;
            int y = point.Y - AutoScrollPosition.Y;
            // A point off the floor, or any point when there is no floor, gives Empty. OnMouseDown
            // ignores Empty, and OnMouseMove uses it to clear the outline.
            if (_floor == null || x < 0 || y < 0 || x >= _floor.GridWidth * TileSize || y >= _floor.GridHeight * TileSize)
                return MapGridPosition.Empty;
            return new MapGridPosition(x / TileSize, y / TileSize);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            MapGridPosition position = PositionAt(e.Location);
            if (position != MapGridPosition.Empty && (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right))
                EditAt(position, e.Button == MouseButtons.Left);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            MapGridPosition position = PositionAt(e.Location);
            // The panel repaints only when the cell changes, not on every pixel moved.
            if (position != _highlightPosition)
            {
                _highlightPosition = position;
                Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _highlightPosition = MapGridPosition.Empty;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_floor == null)
                return;

            Graphics g = e.Graphics;
            g.InterpolationMode = InterpolationMode.NearestNeighbor;
            // From here on, drawing is in floor pixels, but the clip rectangle stays in panel
            // pixels, hence the subtractions below.
            g.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);

            // Only the tiles inside the clip rectangle are drawn.
            int left = Math.Max(0, (e.ClipRectangle.Left - AutoScrollPosition.X) / TileSize);
            int top = Math.Max(0, (e.ClipRectangle.Top - AutoScrollPosition.Y) / TileSize);
            // Right and Bottom are exclusive, so on a tile boundary one extra row or column is
            // drawn; the Min keeps indexes inside the floor. Unscrolled, a clip 100 pixels wide
            // gives columns 0 to 6.
            int right = Math.Min(_floor.GridWidth - 1, (e.ClipRectangle.Right - AutoScrollPosition.X) / TileSize);
            int bottom = Math.Min(_floor.GridHeight - 1, (e.ClipRectangle.Bottom - AutoScrollPosition.Y) / TileSize);

            for (int y = top; y <= bottom; y++)
            {
                for (int x = left; x <= right; x++)
                {
                    var tile = new Rectangle(x * TileSize, y * TileSize, TileSize, TileSize);
                    TileIndex index = _floor.FloorLayer[x, y];
                    g.DrawImage(_tileset, tile, new Rectangle(index.X * TileSize, index.Y * TileSize, TileSize, TileSize), GraphicsUnit.Pixel);

                    if (_showCollision)
                    {
                        CollisionTypes collision = _floor.GetCollision(new MapGridPosition(x, y));
                        if (collision == CollisionTypes.Wall)
                            g.FillRectangle(WallBrush, tile);
                        else if (collision == CollisionTypes.Trench)
                            g.FillRectangle(TrenchBrush, tile);
                        else if (collision != CollisionTypes.Passable)
                            g.FillRectangle(GateBrush, tile);
                    }
                }
            }

            foreach (ThingDefinition thing in _floor.GetThings())
            {
                Brush brush = Brushes.Magenta;
                if (thing is SpawnerDefinition)
                    brush = Brushes.Red;
                else if (thing is TriggerDefinition)
                    brush = Brushes.Yellow;
                else if (thing is GateDefinition)
                    brush = Brushes.SteelBlue;
                // A 10 pixel dot inset by 3 sits centred in the 16 pixel cell.
                g.FillEllipse(brush, thing.GridPosition.X * TileSize + 3, thing.GridPosition.Y * TileSize + 3, 10, 10);
            }

            MapGridPosition start = _floor.PlayerStartPosition;
            // The start marker is drawn after the things, so it shows over any thing in its cell.
            g.FillRectangle(Brushes.LimeGreen, start.X * TileSize + 4, start.Y * TileSize + 4, 8, 8);

            if (_highlightPosition != MapGridPosition.Empty)
                g.DrawRectangle(Pens.White, _highlightPosition.X * TileSize, _highlightPosition.Y * TileSize, TileSize - 1, TileSize - 1);
        }
    }
}
