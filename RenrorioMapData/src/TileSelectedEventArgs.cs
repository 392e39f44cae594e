/*
 * Event data for a tile selection: the chosen tile, its grid position, a collision type and
 * whether it was a left click.
 */
using System;

namespace Renrorio.MapData
{
	/// <summary>
	/// EventArgs for the Engine.TileSelected event.
	/// </summary>
	public class TileSelectedEventArgs : EventArgs
	{
		public readonly TileIndex TileIndex;
		public readonly MapGridPosition FloorPosition;
		public readonly CollisionTypes NewCollision;
		public readonly bool LeftClick;

		public TileSelectedEventArgs(TileIndex tileIndex, MapGridPosition viewPosition, CollisionTypes newCollision, bool leftClick)
		{
			FloorPosition = viewPosition;
			TileIndex = tileIndex;
			NewCollision = newCollision;
			LeftClick = leftClick;
		}

		/// <summary>
		/// The short form assumes a left click and a collision type of None.
		/// </summary>
		public TileSelectedEventArgs(TileIndex tileIndex, MapGridPosition viewPosition)
			: this(tileIndex, viewPosition, CollisionTypes.None, true)
        { }
	}
}
