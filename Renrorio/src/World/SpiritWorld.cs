using Renrorio.Actors.Creatures;
using Renrorio.MapData;

namespace Renrorio.World
{
	/// <summary>
	/// A game's creature data.
	/// </summary>
	abstract class SpiritWorld
	{
		/// <summary>
		/// Frame skip of a one-frame idle pose.
		/// </summary>
		protected const int IdleSpeed = 1;

		protected abstract CreatureStats CreateStatsFor(CreatureTypes creatureType);

		/// <summary>
		/// A fresh CreatureStats on every call, or null for a type with no data.
		/// </summary>
		public CreatureStats GetStats(CreatureTypes creatureType)
		{
			return CreateStatsFor(creatureType);
		}
	}
}
