using Microsoft.Xna.Framework;
using Renrorio.Graphics;
using Renrorio.MapData;

namespace Renrorio.TileData
{
	/// <summary>
	/// One 16-pixel tile of a sheet, drawn at its position.
	/// </summary>
	class Tile
	{
		public readonly TileSheets TileSheet;
		public readonly TileIndex TileIndex;
		public Vector2 Position;

		public Tile(TileSheets tileSheet, TileIndex tileIndex)
		{
			TileSheet = tileSheet;
			TileIndex = tileIndex;
		}

		public void Draw()
		{
			Control.SpriteBatch.Draw(TileFactory.GetTileSheet(TileSheet), Position,
				new Rectangle(TileIndex.X * 16, TileIndex.Y * 16, 16, 16), Color.White);
		}
	}
}
