/*
 * Defines the weapons listed in a creature's data. The abstract base stores the owner, name,
 * price, damage, an optional shop tile, an optional animation and a piercing flag, and each
 * subclass fills some of these itself. Bows, spears and bomb weapons take a tile and no animation.
 * A melee weapon takes its hit effect as the animation and no tile. The last three have fixed
 * names, price 0, and neither a tile nor an animation.
 */
using Renrorio.Actors.Creatures;
using Renrorio.MapData;
using Renrorio.TileData;

namespace Renrorio.Items
{
	/// <summary>
	/// A weapon of a creature's data, with its shop tile or its hit effect.
	/// </summary>
	abstract class Weapon
	{
		public readonly CreatureStats Owner;
		public readonly string Name;
		public readonly int Price;
		public readonly int Damage;
		public readonly Tile Tile;
		public readonly AnimationDefinition Animation;
		public readonly bool Piercing;

		protected Weapon(CreatureStats owner, string name, int price, int damage, Tile tile, AnimationDefinition animation, bool piercing)
		{
			Owner = owner;
			Name = name;
			Price = price;
			Damage = damage;
			Tile = tile;
			Animation = animation;
			Piercing = piercing;
		}
	}

	class BowAndArrow : Weapon
	{
		/// <summary>
		/// This constructor takes damage before price, unlike the others; the base call puts them
		/// back in order.
		/// </summary>
		public BowAndArrow(CreatureStats owner, string name, int damage, int price, Tile tile, bool piercing = false)
			: base(owner, name, price, damage, tile, null, piercing) { }
	}

	class Spear : Weapon
	{
		public Spear(CreatureStats owner, string name, int price, int damage, Tile tile, bool piercing = false)
			: base(owner, name, price, damage, tile, null, piercing) { }
	}

	class BombWeapon : Weapon
	{
		public readonly int BombCount;

		public BombWeapon(CreatureStats owner, string name, int price, int damage, int bombCount, Tile tile, bool piercing = false)
			: base(owner, name, price, damage, tile, null, piercing)
		{
			BombCount = bombCount;
		}
	}

	class MeleeWeapon : Weapon
	{
		public MeleeWeapon(CreatureStats owner, string name, int price, int damage, AnimationDefinition hitEffect)
			: base(owner, name, price, damage, null, hitEffect, false) { }
	}

	class StingerTail : Weapon
	{
		public StingerTail(CreatureStats owner, int damage)
			: base(owner, "Stinger Tail", 0, damage, null, null, false) { }
	}

	class Sickle : Weapon
	{
		/// <summary>
		/// Damage is also fixed at 0.
		/// </summary>
		public Sickle(CreatureStats owner)
			: base(owner, "Sickle", 0, 0, null, null, false) { }
	}

	class Moneybag : Weapon
	{
		public Moneybag(CreatureStats owner, int damage)
			: base(owner, "Moneybag", 0, damage, null, null, false) { }
	}
}
