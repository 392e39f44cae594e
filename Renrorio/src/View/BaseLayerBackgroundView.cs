using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Renrorio.Graphics;
using Renrorio.MapData;

namespace Renrorio.View
{
	/// <summary>
	/// A floor's base layer: one tile repeated over the whole screen, drifting at the auto scroll
	/// speed in pixels an update. Unless scroll locked, it also moves against the camera.
	/// </summary>
	class BaseLayerBackgroundView
	{
		readonly TileSheets _tileSheet;
		readonly TileIndex _tile;
		readonly Vector2 _autoScrollSpeed;
		readonly bool _scrollLock;
		Vector2 _offset;

		public BaseLayerBackgroundView(TileIndex tile, Vector2 autoScrollSpeed, bool scrollLock)
		{
			_tileSheet = TileFactory.CurrentTileSheet;
			_tile = tile;
			_autoScrollSpeed = autoScrollSpeed;
			_scrollLock = scrollLock;
		}

		public void Update()
		{
			_offset = new Vector2((_offset.X + _autoScrollSpeed.X) % 16, (_offset.Y + _autoScrollSpeed.Y) % 16);
		}

		public void Draw(SpriteBatch spriteBatch, Point camera)
		{
			Vector2 shift = _scrollLock ? _offset : _offset - new Vector2(camera.X, camera.Y);
			int left = (int)Math.Floor(shift.X % 16) - 16;
			int top = (int)Math.Floor(shift.Y % 16) - 16;
			Rectangle screen = spriteBatch.GraphicsDevice.Viewport.Bounds;
			Rectangle source = new Rectangle(_tile.X * 16, _tile.Y * 16, 16, 16);
			for (int y = top; y < screen.Height; y += 16)
				for (int x = left; x < screen.Width; x += 16)
					spriteBatch.Draw(TileFactory.GetTileSheet(_tileSheet), new Vector2(x, y), source, Color.White);
		}
	}
}
