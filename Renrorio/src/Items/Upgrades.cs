/*
 * Defines the tiers that fill the upgrade lists of a creature's data. The abstract base stores the
 * owner, an optional name, the tier's value, its price and its tile. Each subclass only fixes
 * which stat Value means and adds a pair of constructors, and the one without a name passes null
 * for it.
 */
using Renrorio.Actors.Creatures;
using Renrorio.TileData;

namespace Renrorio.Items
{
	/// <summary>
	/// A tier of an upgrade list: the value it gives and its price. A base tier has no name.
	/// </summary>
	abstract class Upgrade
	{
		public readonly CreatureStats Owner;
		public readonly string Name;
		/// <summary>
		/// This is a range, an attack speed or a maximum health, depending on the subclass; the
		/// tests read 50 up to 106 for the Aeox health tiers.
		/// </summary>
		public readonly int Value;
		public readonly int Price;
		public readonly Tile Tile;

		protected Upgrade(CreatureStats owner, string name, int value, int price, Tile tile)
		{
			Owner = owner;
			Name = name;
			Value = value;
			Price = price;
			Tile = tile;
		}
	}

	class RangeUpgrade : Upgrade
	{
		public RangeUpgrade(CreatureStats owner, int range, int price, Tile tile)
			: base(owner, null, range, price, tile) { }

		public RangeUpgrade(CreatureStats owner, string name, int range, int price, Tile tile)
			: base(owner, name, range, price, tile) { }
	}

	class AttackSpeedUpgrade : Upgrade
	{
		public AttackSpeedUpgrade(CreatureStats owner, int attackSpeed, int price, Tile tile)
			: base(owner, null, attackSpeed, price, tile) { }

		public AttackSpeedUpgrade(CreatureStats owner, string name, int attackSpeed, int price, Tile tile)
			: base(owner, name, attackSpeed, price, tile) { }
	}

	class MaxHealthUpgrade : Upgrade
	{
		public MaxHealthUpgrade(CreatureStats owner, int maxHealth, int price, Tile tile)
			: base(owner, null, maxHealth, price, tile) { }

		public MaxHealthUpgrade(CreatureStats owner, string name, int maxHealth, int price, Tile tile)
			: base(owner, name, maxHealth, price, tile) { }
	}
}
