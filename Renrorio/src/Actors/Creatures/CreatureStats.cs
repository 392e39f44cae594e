/*
 * Holds the data of one creature type: its faction, how it moves over tiles, its four animations,
 * sound effects, base numbers and trait flags, and its lists of weapons and of range, attack speed
 * and max health tiers. The Weapon and Upgrade objects in those lists point back to this object
 * through their Owner field.
 */
using System.Collections.Generic;
using Renrorio.Items;
using Renrorio.MapData;

namespace Renrorio.Actors.Creatures
{
	enum Factions
	{
		Player,
		Monster
	}

	enum ClipTypes
	{
		Ground,
		/// <summary>
		/// Flies over tiles that stop walkers.
		/// </summary>
		Sky
	}

	/// <summary>
	/// What a creature type is made of: its animations, weapons, upgrade tiers and traits.
	/// </summary>
	class CreatureStats
	{
		public CreatureTypes CreatureType;
		public string Name;
		public Factions Faction;
		/// <summary>
		/// Every creature type moves as a walker unless its data sets Sky.
		/// </summary>
		public ClipTypes ClipType = ClipTypes.Ground;

		public AnimationDefinition FacingTileDef;
		public AnimationDefinition WalkingTileDef;
		public AnimationDefinition AttackingTileDef;
		public AnimationDefinition DeathTileDef;

		public readonly List<Weapon> WeaponList = new List<Weapon>();
		public readonly List<RangeUpgrade> UpgradeRangeList = new List<RangeUpgrade>();
		public readonly List<AttackSpeedUpgrade> UpgradeAttackSpeedList = new List<AttackSpeedUpgrade>();
		public readonly List<MaxHealthUpgrade> UpgradeMaxHealthList = new List<MaxHealthUpgrade>();

		public SoundEffects AttackSoundEffect;
		public SoundEffects DamageSoundEffect;
		public SoundEffects DeathSoundEffect;

		public int MaxHealth;
		public float MoveSpeed;
		public float FacingArmor;
		public int AttackDelay;
		public int GoldForKill;

		public bool HardModeIncreasedAttackSpeed;
		public bool RangedAttack;
		/// <summary>
		/// This is the only flag that starts true; all the other bools default to false.
		/// </summary>
		public bool usesPathing = true;
		public bool SpawnsMonstersOnDeath;
		public bool FireImmunity;
		public bool ArrowImmunity;
		public bool Bleeds;
		public bool OnlyTargetsPlayer;
		public bool OnlyMovesWhenPlayerMoves;
		public bool Invulnerable;
	}
}
