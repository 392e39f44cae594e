using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;
using Renrorio.MapData;
using Renrorio.TileData;

namespace Renrorio.Graphics
{
	/// <summary>
	/// The tile sheets and portraits, and the tiles drawn from them.
	/// </summary>
	static class TileFactory
	{
		static readonly Dictionary<TileSheets, Texture2D> _tileSheets = new Dictionary<TileSheets, Texture2D>();
		static readonly Dictionary<Portraits, Texture2D> _portraits = new Dictionary<Portraits, Texture2D>();

		/// <summary>
		/// The sheet that background views built from now on draw from.
		/// </summary>
		public static TileSheets CurrentTileSheet;

		/// <summary>
		/// Loads every sheet from "TileSheets/" and its name.
		/// </summary>
		public static void LoadTileSheets()
		{
			for (TileSheets sheet = 0; sheet < TileSheets.MAX; sheet++)
				_tileSheets[sheet] = SoulcasterGame.ContentManager.Load<Texture2D>("TileSheets/" + sheet);
		}

		public static Texture2D GetTileSheet(TileSheets sheet)
		{
			return _tileSheets[sheet];
		}

		public static void LoadPortrait(Portraits portrait, string assetName)
		{
			_portraits[portrait] = SoulcasterGame.ContentManager.Load<Texture2D>(assetName);
		}

		public static Tile CreateMiscTile(int x, int y)
		{
			return new Tile(TileSheets.Misc, new TileIndex(x, y));
		}

		public static Tile CreateItemTile(int x, int y)
		{
			return new Tile(TileSheets.Items, new TileIndex(x, y));
		}
	}
}
