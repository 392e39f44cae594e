using System;

namespace Renrorio.MapData
{
	/// <summary>
	/// This object stores information for the CollisionTypeChanged event.
	/// </summary>
	public class CollisionEventArgs : EventArgs
	{
		/// <summary>
		/// The new type of collision the map is a part of.
		/// </summary>
		public readonly CollisionTypes CollisionType;
		/// <summary>
		/// The new collision position.
		/// </summary>
		public readonly MapGridPosition FloorPosition;

		/// <summary>
		/// Carries the floor position whose collision changed and the type it now has.
		/// </summary>
		public CollisionEventArgs(MapGridPosition floorPosition, CollisionTypes collisionType)
		{
			FloorPosition = floorPosition;
			CollisionType = collisionType;
		}
	}
}
