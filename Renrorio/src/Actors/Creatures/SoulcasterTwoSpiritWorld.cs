/*
 * Builds the fixed CreatureStats record for each creature type in this spirit world.
 * CreateStatsFor makes a fresh stats object, stamps the requested type on it, and a switch fills
 * in the display name, sprite animations, faction, combat numbers, sounds and, for player
 * characters, tiered weapon and upgrade lists. Every weapon and upgrade constructor gets the same
 * stats object that is being filled, so each list entry is tied to its creature as it is created.
 * Monsters get one weapon plus a gold reward and movement flags instead of lists. Types without a
 * case get null, so callers must check the result.
 */
using Renrorio.World;
using Renrorio.MapData;
using Renrorio.Graphics;
using Renrorio.Items;

namespace Renrorio.Actors.Creatures
{
    /// <summary>
    /// This class holds creature data
    /// </summary>
    class SoulcasterTwoSpiritWorld : SpiritWorld
    {
        /// <summary>
        /// Returns a new CreatureStats on every call, so two creatures of the same type never share
        /// an object built here. Any field a case leaves alone keeps the default CreatureStats
        /// gives it; for example only Aeox sets FacingArmor and only the bats set ClipType. Each
        /// case ends in break and falls through to the single return at the bottom, except default,
        /// which returns null instead of a half-filled object.
        /// </summary>
        protected override CreatureStats CreateStatsFor(CreatureTypes creatureType)
        {
            CreatureStats stats = new CreatureStats();
            // CreatureType is set before the switch, so every returned object records the
            // requested type. This matters for BossZombie and BossReaper, whose Name repeats that
            // of their basic kin.
            stats.CreatureType = creatureType;
            switch (creatureType)
            {
                #region Player Characters
                // The Summoner adds nothing to WeaponList, unlike the other three player
                // characters. It gets one upgrade each for range, attack speed and max health, all
                // through the unnamed constructor overload with a second number of 1.
                case CreatureTypes.Summoner:
                    stats.Name = "Summoner";

                    // The AnimationDefinition arguments are sheet, first tile, frame count, a 0 or
                    // IdleSpeed value, and a float time. The f in 1f / 8 keeps the division in
                    // floating point; 1 / 8 in integer math would be 0.
                    stats.FacingTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(0, 9), 1, 0, AnimationDefinition.IdleTimeEach);

                    // The Summoner walks on four frames starting at (0, 10), where the other
                    // player characters walk on two frames that start at their facing tile.
                    stats.WalkingTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(0, 10), 4, 0, 1f / 8);
                    stats.AttackingTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(8, 9), 1, 0, AnimationDefinition.IdleTimeEach);
                    // The death animation starts at column 4 of row 9, the same row as the facing
                    // tile at column 0 and the attacking tile at column 8.
                    stats.DeathTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(4, 9), 4, 0, 1f / 16);
                    stats.Faction = Factions.Player;

                    stats.UpgradeRangeList.Add(new RangeUpgrade(stats, 2, 1, TileFactory.CreateMiscTile(10, 9)));
                    stats.UpgradeAttackSpeedList.Add(new AttackSpeedUpgrade(stats, 360, 1, TileFactory.CreateMiscTile(6, 15)));  // lantern
                    // The 99 here matches the MaxHealth assigned below. The Summoner is the only
                    // player character whose case sets MaxHealth directly.
                    stats.UpgradeMaxHealthList.Add(new MaxHealthUpgrade(stats, 99, 1, TileFactory.CreateMiscTile(11, 11)));

                    stats.DamageSoundEffect = SoundEffects.Flesh;
                    stats.DeathSoundEffect = SoundEffects.DeathPlayerMelee;

                    stats.MaxHealth = 99;
                    stats.MoveSpeed = 1;

                    break;
                // Shaedu fills all three upgrade lists but has only one max-health entry, while
                // its weapon, attack-speed and range lists run to several tiers.
                case CreatureTypes.Shaedu:
                    stats.DeathSoundEffect = SoundEffects.DeathPlayerArrow;

                    stats.Name = "Shaedu";

                    // IdleSpeed isn't declared in this class, so it is inherited from SpiritWorld.
                    // Most creatures pass it in their facing animation; Summoner, MimicReaper and
                    // all four bats pass 0 instead.
                    stats.FacingTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(0, 1), 1, IdleSpeed, AnimationDefinition.IdleTimeEach);

                    // Walking starts on the facing tile (0, 1) with two frames, so the still
                    // facing pose is also the first walking frame.
                    stats.WalkingTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(0, 1), 2, 0, 1f / 8);
                    stats.AttackingTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(1, 1), 1, IdleSpeed, AnimationDefinition.IdleTimeEach);     // bow at rest
                    stats.DeathTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(8, 2), 1, 0, 1f / 8);

                    stats.Faction = Factions.Player;

                    // Weapon tiers follow one layout. The first entry has a second number of 1 and
                    // a column-11 tile. Named tiers then take columns 0 to 3 of item row 1, with
                    // both numbers rising (20/450 up to 32/4400). The piercing entry is appended
                    // last even though its 2500 sits between tiers, so the list isn't ordered by
                    // that number.
                    stats.WeaponList.Add(new BowAndArrow(stats, "Flint Arrows", 16, 1, TileFactory.CreateItemTile(4,15)));
                    stats.WeaponList.Add(new BowAndArrow(stats, "Haruna Arrow", 20, 450, TileFactory.CreateItemTile(0, 1)));
                    stats.WeaponList.Add(new BowAndArrow(stats, "Quill of Asmadi", 24, 1250, TileFactory.CreateItemTile(1, 1)));
                    stats.WeaponList.Add(new BowAndArrow(stats, "Arrow of Robinson", 28, 2350, TileFactory.CreateItemTile(2, 1)));
                    stats.WeaponList.Add(new BowAndArrow(stats, "Crucial Shaft", 32, 4400, TileFactory.CreateItemTile(3, 1)));
                    // In each of the three player weapon lists, only the last entry passes the
                    // extra trailing true and uses misc tile (15, 6).
                    stats.WeaponList.Add(new BowAndArrow(stats, "Piercing Arrow", 32, 2500, TileFactory.CreateMiscTile(15, 6), true));         // pink, piercing arrow

                    // Attack-speed tiers use item row 2 and rise by 10 each, from 45 up to 85.
                    // Unlike most starter entries, this one is named even though its second number
                    // is 1. Its tile (11, 6) is also the tile of the MaxHealthUpgrade below.
                    stats.UpgradeAttackSpeedList.Add(new AttackSpeedUpgrade(stats, "Gem", 45, 1, TileFactory.CreateItemTile(11, 6)));    // red gem
                    stats.UpgradeAttackSpeedList.Add(new AttackSpeedUpgrade(stats, "Fowler Ring", 55, 375, TileFactory.CreateItemTile(0, 2)));
                    stats.UpgradeAttackSpeedList.Add(new AttackSpeedUpgrade(stats, "Token of Surasshu", 65, 1150, TileFactory.CreateItemTile(1, 2)));
                    stats.UpgradeAttackSpeedList.Add(new AttackSpeedUpgrade(stats, "Miller's Halo", 75, 2700, TileFactory.CreateItemTile(2, 2)));
                    stats.UpgradeAttackSpeedList.Add(new AttackSpeedUpgrade(stats, "Saiko Onmei", 85, 4600, TileFactory.CreateItemTile(3, 2)));

                    // Range tiers use item row 0 and rise by one per entry, from 5 up to 9, with
                    // the starter at tile (1, 6).
                    stats.UpgradeRangeList.Add(new RangeUpgrade(stats, "Rangeboost", 5, 1, TileFactory.CreateItemTile(1, 6)));
                    stats.UpgradeRangeList.Add(new RangeUpgrade(stats, "Wellglider", 6, 525, TileFactory.CreateItemTile(0, 0)));
                    stats.UpgradeRangeList.Add(new RangeUpgrade(stats, "Arcu Ballista", 7, 1500, TileFactory.CreateItemTile(1, 0)));
                    stats.UpgradeRangeList.Add(new RangeUpgrade(stats, "Skylar Bow", 8, 3200, TileFactory.CreateItemTile(2, 0)));
                    stats.UpgradeRangeList.Add(new RangeUpgrade(stats, "Widdowbow", 9, 5000, TileFactory.CreateItemTile(3, 0)));

                    // MaxHealth isn't assigned in the Shaedu case. The only health figure here is
                    // this single MaxHealthUpgrade of 26, and no further health tiers follow.
                    stats.UpgradeMaxHealthList.Add(new MaxHealthUpgrade(stats, 26, 1, TileFactory.CreateItemTile(11, 6))); 

                    stats.DamageSoundEffect = SoundEffects.Wood;

                    break;
                // Aeox mirrors Shaedu's structure with spears. It adds FacingArmor, has a single
                // range entry, and has five health tiers in place of five range tiers.
                case CreatureTypes.Aeox:
                    stats.DeathSoundEffect = SoundEffects.DeathPlayerSpear;

                    stats.Name = "Aeox";

                    stats.FacingTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(0, 2), 1, IdleSpeed, AnimationDefinition.IdleTimeEach);

                    stats.WalkingTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(0, 2), 2, 0, 1f / 8);
                    // Aeox and Bloodfire halve IdleTimeEach for the attacking pose, while Shaedu
                    // uses the full IdleTimeEach.
                    stats.AttackingTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(1, 2), 1, IdleSpeed, AnimationDefinition.IdleTimeEach / 2);     // spear at rest
                    stats.DeathTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(8, 2), 1, 0, 1f / 8);
                    
                    stats.Faction = Factions.Player;
                    // FacingArmor is assigned only in this case within this method; every other
                    // creature keeps the CreatureStats default.
                    stats.FacingArmor = 0.5f;

                    // Spear's two numbers run in the opposite order to BowAndArrow's. Here the
                    // 1/310/1200/2700/4600 series comes first and the 14-to-30 series second,
                    // rising by 4. Check the Spear constructor before adding a tier.
                    stats.WeaponList.Add(new Spear(stats, "Jagged Spear", 1, 14, TileFactory.CreateItemTile(11, 6)));
                    stats.WeaponList.Add(new Spear(stats, "Glaive of Naomh", 310, 18, TileFactory.CreateItemTile(0, 4)));
                    stats.WeaponList.Add(new Spear(stats, "Foutscythe", 1200, 22, TileFactory.CreateItemTile(1, 4)));
                    stats.WeaponList.Add(new Spear(stats, "Mattox Pierce All", 2700, 26, TileFactory.CreateItemTile(2, 4)));
                    stats.WeaponList.Add(new Spear(stats, "Kayura's Deathbolt", 4600, 30, TileFactory.CreateItemTile(3, 4)));
                    // Bloodfeast Pike's second number, 30, equals that of Kayura's Deathbolt, the
                    // top bought tier.
                    stats.WeaponList.Add(new Spear(stats, "Bloodfeast Pike", 2500, 30, TileFactory.CreateMiscTile(15, 6), true));         // pink, piercing spear

                    // This starter uses the unnamed overload, so it has no display name, unlike
                    // the four named tiers on item row 5 that follow.
                    stats.UpgradeAttackSpeedList.Add(new AttackSpeedUpgrade(stats, 40, 1, TileFactory.CreateItemTile(11, 5)));    //roman helm
                    stats.UpgradeAttackSpeedList.Add(new AttackSpeedUpgrade(stats, "Gem of Roessler", 50, 440, TileFactory.CreateItemTile(0, 5)));
                    stats.UpgradeAttackSpeedList.Add(new AttackSpeedUpgrade(stats, "Knokkelmann's Relic", 60, 1150, TileFactory.CreateItemTile(1, 5)));
                    stats.UpgradeAttackSpeedList.Add(new AttackSpeedUpgrade(stats, "Crown of Hogosha", 70, 2300, TileFactory.CreateItemTile(2, 5)));
                    stats.UpgradeAttackSpeedList.Add(new AttackSpeedUpgrade(stats, "Wrath of Ragaar", 80, 4100, TileFactory.CreateItemTile(3, 5)));

                    // Aeox gets a single range entry of 1 with no further tiers, a plain value
                    // next to Shaedu's 5-to-9 and Bloodfire's 4-to-8.
                    stats.UpgradeRangeList.Add(new RangeUpgrade(stats, 1, 1, TileFactory.CreateItemTile(15, 6)));

                    // Health tiers use item row 3 and rise by 14 each: 50, 64, 78, 92, 106.
                    stats.UpgradeMaxHealthList.Add(new MaxHealthUpgrade(stats, 50, 1, TileFactory.CreateItemTile(11, 6)));  //red gem 
                    stats.UpgradeMaxHealthList.Add(new MaxHealthUpgrade(stats, "Quinn's Platemail", 64, 350, TileFactory.CreateItemTile(0, 3)));
                    stats.UpgradeMaxHealthList.Add(new MaxHealthUpgrade(stats, "Greaves of Minard", 78, 1200, TileFactory.CreateItemTile(1, 3)));                            
                    stats.UpgradeMaxHealthList.Add(new MaxHealthUpgrade(stats, "Shield of Vincenzo", 92, 2800, TileFactory.CreateItemTile(2, 3)));                           
                    stats.UpgradeMaxHealthList.Add(new MaxHealthUpgrade(stats, "Helm of Darthus", 106, 5000, TileFactory.CreateItemTile(3, 3)));

                    stats.DamageSoundEffect = SoundEffects.Wood;
                    break;
                // Bloodfire follows the same tier pattern with bombs on item rows 6 to 8. It has
                // five range tiers and a single health entry.
                case CreatureTypes.Bloodfire:
                    stats.DeathSoundEffect = SoundEffects.Explode;

                    stats.Name = "Bloodfire";

                    stats.FacingTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(0, 3), 1, IdleSpeed, AnimationDefinition.IdleTimeEach);

                    stats.WalkingTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(0, 3), 2, 0, 1f / 8);
                    stats.AttackingTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(1, 3), 1, IdleSpeed, AnimationDefinition.IdleTimeEach / 2);     // holding bomb sprite
                    stats.DeathTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(8, 2), 1, 0, 1f / 8);
                    
                    stats.Faction = Factions.Player;

                    // BombWeapon takes one more number before the tile, 1 in every entry here. The
                    // series run like Spear's: 1, 280, 1300, 2200, 4200 first, then 11 to 23
                    // rising by 3.
                    stats.WeaponList.Add(new BombWeapon(stats, "Oil and wick", 1, 11, 1, TileFactory.CreateItemTile(11, 6)));
                    stats.WeaponList.Add(new BombWeapon(stats, "Holt Grenade", 280, 14, 1, TileFactory.CreateItemTile(0, 6)));
                    stats.WeaponList.Add(new BombWeapon(stats, "Geig's Benediction", 1300, 17, 1, TileFactory.CreateItemTile(1, 6)));
                    stats.WeaponList.Add(new BombWeapon(stats, "Elixir of Lask", 2200, 20, 1, TileFactory.CreateItemTile(2, 6)));
                    stats.WeaponList.Add(new BombWeapon(stats, "El Bromide Hojo", 4200, 23, 1, TileFactory.CreateItemTile(3, 6)));
                    stats.WeaponList.Add(new BombWeapon(stats, "Fire Festival", 2500, 23, 1, TileFactory.CreateMiscTile(15, 6), true));      // pink, piercing bomb 

                    // Attack-speed tiers for Bloodfire rise by 5 each, from 30 to 50, on item row
                    // 7.
                    stats.UpgradeAttackSpeedList.Add(new AttackSpeedUpgrade(stats, 30, 1, TileFactory.CreateItemTile(11, 7)));      // L&G hat
                    stats.UpgradeAttackSpeedList.Add(new AttackSpeedUpgrade(stats, "Glove of Smithy Tim", 35, 250, TileFactory.CreateItemTile(0, 7)));
                    stats.UpgradeAttackSpeedList.Add(new AttackSpeedUpgrade(stats, "Hardingmitt", 40, 1100, TileFactory.CreateItemTile(1, 7)));
                    stats.UpgradeAttackSpeedList.Add(new AttackSpeedUpgrade(stats, "Ettore's Steadyhand", 45, 2600, TileFactory.CreateItemTile(2, 7)));
                    stats.UpgradeAttackSpeedList.Add(new AttackSpeedUpgrade(stats, "Madness of Isz", 50, 3900, TileFactory.CreateItemTile(3, 7)));

                    // The range starter is 4 at tile (11, 8). The named tiers that follow run 5 to
                    // 8 on item row 8.
                    stats.UpgradeRangeList.Add(new RangeUpgrade(stats, 4, 1, TileFactory.CreateItemTile(11, 8)));
                    stats.UpgradeRangeList.Add(new RangeUpgrade(stats, "Kidko's Long Fuse", 5, 350, TileFactory.CreateItemTile(0, 8)));
                    stats.UpgradeRangeList.Add(new RangeUpgrade(stats, "Demogorgon Ashes", 6, 1100, TileFactory.CreateItemTile(1, 8)));
                    stats.UpgradeRangeList.Add(new RangeUpgrade(stats, "Catyatch Powder", 7, 2400, TileFactory.CreateItemTile(2, 8)));
                    stats.UpgradeRangeList.Add(new RangeUpgrade(stats, "Glowdust of Sampson", 8, 4400, TileFactory.CreateItemTile(3, 8)));

                    // As with Shaedu, this single entry of 18 is the only health figure in the
                    // Bloodfire case.
                    stats.UpgradeMaxHealthList.Add(new MaxHealthUpgrade(stats, 18, 1, TileFactory.CreateItemTile(11, 6)));  //red gem 

                    stats.DamageSoundEffect = SoundEffects.Wood;
                    break;
                #endregion Player Characters

                #region Rat Monsters
                // Monster cases fill no upgrade lists. Each one sets AttackDelay, MaxHealth,
                // GoldForKill and exactly one weapon, and uses the Monster faction.
                case CreatureTypes.Rat:
                    stats.Name = "Rat";

                    // The rat family doubles IdleTimeEach for its facing animation, while walking
                    // and attacking use fixed fractions.
                    stats.FacingTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(0, 7), 1, IdleSpeed, AnimationDefinition.IdleTimeEach * 2);
                    stats.WalkingTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(0, 7), 2, 0, 1f / 8);
                    stats.AttackingTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(8, 7), 1, 0, 1f / 8);
                    // The death animation is four frames from column 12 of the creature's row;
                    // several monsters use this layout.
                    stats.DeathTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(12, 7), 4, 0, 1f / 16);

                    stats.Faction = Factions.Monster;

                    stats.AttackDelay = 42;   // Rat
                    stats.MaxHealth = 17;
                    // HardModeIncreasedAttackSpeed is set only on the basic Rat, Bat, Zombie and
                    // Reaper; the boss and scary variants leave it at its default.
                    stats.HardModeIncreasedAttackSpeed = true;
                    stats.GoldForKill = 10;

                    // Every MeleeWeapon in this method uses the same Effects animation, four
                    // frames from (4, 0) at 0.5f. Entries differ only in name and second number: 5
                    // here, up to 28 for ScaryRat.
                    stats.WeaponList.Add(new MeleeWeapon(stats, "Claws", 1, 5, new AnimationDefinition(TileSheets.Effects, new TileIndex(4, 0), 4, 0, 0.5f)));
                    
                    stats.MoveSpeed = 1f;
                    stats.AttackSoundEffect = SoundEffects.Rodent;
                    stats.DeathSoundEffect = SoundEffects.DeathMonsterRodent;
                    break;
                // BossRat keeps Rat's layout on Player row 8. It has a longer delay of 45, 44
                // health, claws with a second number of 12, and no hard-mode flag.
                case CreatureTypes.BossRat:
                    stats.Name = "BossRat";

                    stats.FacingTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(0, 8), 1, IdleSpeed, AnimationDefinition.IdleTimeEach * 2);
                    stats.WalkingTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(0, 8), 2, 0, 1f / 8);
                    stats.AttackingTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(8, 8), 1, 0, 1f / 8);
                    stats.DeathTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(12, 8), 4, 0, 1f / 16);

                    stats.Faction = Factions.Monster;

                    stats.AttackDelay = 45;
                    stats.MaxHealth = 44;
                    stats.GoldForKill = 22;

                    stats.WeaponList.Add(new MeleeWeapon(stats, "SharpClaws", 1, 12, new AnimationDefinition(TileSheets.Effects, new TileIndex(4, 0), 4, 0, 0.5f)));

                    stats.MoveSpeed = 1f;
                    stats.AttackSoundEffect = SoundEffects.Rodent;
                    stats.DeathSoundEffect = SoundEffects.DeathMonsterRodent;
                    break;
                // ScaryRat reuses the rat sounds but takes its sprites from columns 8 and up of
                // Player rows 2 and 3.
                case CreatureTypes.ScaryRat:
                    stats.Name = "ScaryRat";

                    // The tile index (8, 2) is also the death tile passed by Shaedu, Aeox and
                    // Bloodfire.
                    stats.FacingTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(8, 2), 1, IdleSpeed, AnimationDefinition.IdleTimeEach * 2);
                    stats.WalkingTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(8, 2), 2, 0, 1f / 8);
                    stats.AttackingTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(8, 3), 1, 0, 1f / 8);
                    stats.DeathTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(12, 3), 4, 0, 1f / 16);

                    stats.Faction = Factions.Monster;

                    stats.AttackDelay = 45;
                    stats.MaxHealth = 80;
                    stats.GoldForKill = 40;

                    stats.WeaponList.Add(new MeleeWeapon(stats, "PoisonClaws", 1, 28, new AnimationDefinition(TileSheets.Effects, new TileIndex(4, 0), 4, 0, 0.5f)));

                    stats.MoveSpeed = 1f;
                    stats.AttackSoundEffect = SoundEffects.Rodent;
                    stats.DeathSoundEffect = SoundEffects.DeathMonsterRodent;
                    break;
                // ScorpionRat is the only rat-family creature drawn from the Monsters sheet and
                // the only ranged one.
                case CreatureTypes.ScorpionRat:
                    stats.Name = "ScorpionRat";

                    stats.FacingTileDef = new AnimationDefinition(TileSheets.Monsters, new TileIndex(0, 2), 1, IdleSpeed, AnimationDefinition.IdleTimeEach * 2);
                    stats.WalkingTileDef = new AnimationDefinition(TileSheets.Monsters, new TileIndex(0, 2), 2, 0, 1f / 8);
                    stats.AttackingTileDef = new AnimationDefinition(TileSheets.Monsters, new TileIndex(0, 3), 1, 0, 1f / 8);
                    stats.DeathTileDef = new AnimationDefinition(TileSheets.Monsters, new TileIndex(4, 3), 4, 0, 1f / 16);

                    stats.Faction = Factions.Monster;

                    stats.AttackDelay = 50;
                    stats.MaxHealth = 45;
                    stats.GoldForKill = 33;

                    // StingerTail takes just stats and one number. Together with RangedAttack
                    // below, it makes this one of two ranged creatures here; the other is the
                    // Merchant.
                    stats.WeaponList.Add(new StingerTail(stats, 6));

                    stats.RangedAttack = true;
                    stats.MoveSpeed = 1f;
                    stats.AttackSoundEffect = SoundEffects.NastySting;
                    stats.DeathSoundEffect = SoundEffects.DeathMonsterRodent;
                    break;
                // The bat cases share one shape: three-frame animations even when facing, Sky
                // clipping, pathing off, and teeth sounds.
                case CreatureTypes.Bat:
                    stats.Name = "Bat";

                    // IdleTimeEach * 4 / 3 is evaluated left to right, so the product is formed
                    // before the division.
                    stats.FacingTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(0, 11), 3, 0, AnimationDefinition.IdleTimeEach * 4 / 3);
                    stats.WalkingTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(0, 11), 3, 0, 1f / 6);
                    stats.AttackingTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(0, 11), 3, 0, 1f / 12);
                    stats.DeathTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(12, 11), 4, 0, 1f / 8);

                    stats.Faction = Factions.Monster;

                    stats.AttackDelay = 40;   // Bat
                    stats.HardModeIncreasedAttackSpeed = true;
                    stats.MaxHealth = 20;
                    stats.GoldForKill = 11;

                    stats.WeaponList.Add(new MeleeWeapon(stats, "Teeth", 1, 7, new AnimationDefinition(TileSheets.Effects, new TileIndex(4, 0), 4, 0, 0.5f)));

                    stats.MoveSpeed = 1f;
                    // ClipTypes.Sky appears only on the four bats. The Merchant is the one other
                    // creature with usesPathing set to false.
                    stats.ClipType = ClipTypes.Sky;
                    stats.usesPathing = false;
                    stats.AttackSoundEffect = SoundEffects.Teeth;
                    stats.DeathSoundEffect = SoundEffects.Squeek;
                    break;
                // BossBat's attack uses 1f / 4, a larger time value than Bat's 1f / 12. Its delay
                // is 35, against Bat's 40.
                case CreatureTypes.BossBat:
                    stats.Name = "BossBat";

                    stats.FacingTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(0, 6), 3, 0, AnimationDefinition.IdleTimeEach);
                    stats.WalkingTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(0, 6), 3, 0, 1f / 8);
                    stats.AttackingTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(0, 6), 3, 0, 1f / 4);
                    stats.DeathTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(12, 6), 4, 0, 1f / 8);

                    stats.Faction = Factions.Monster;

                    stats.AttackDelay = 35;
                    stats.MaxHealth = 30;
                    stats.GoldForKill = 22;

                    stats.WeaponList.Add(new MeleeWeapon(stats, "SharpTeeth", 1, 10, new AnimationDefinition(TileSheets.Effects, new TileIndex(4, 0), 4, 0, 0.5f)));

                    stats.MoveSpeed = 1f;
                    stats.ClipType = ClipTypes.Sky;
                    stats.usesPathing = false;
                    stats.AttackSoundEffect = SoundEffects.Teeth;
                    stats.DeathSoundEffect = SoundEffects.Squeek;
                    break;
                // ScaryBat keeps Bat's 20 health but uses 1f / 4 for both walking and attacking,
                // and its teeth have a second number of 20.
                case CreatureTypes.ScaryBat:
                    stats.Name = "ScaryBat";

                    stats.FacingTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(0, 15), 3, 0, AnimationDefinition.IdleTimeEach);
                    stats.WalkingTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(0, 15), 3, 0, 1f / 4);
                    stats.AttackingTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(0, 15), 3, 0, 1f / 4);
                    stats.DeathTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(12, 15), 4, 0, 1f / 8);

                    stats.Faction = Factions.Monster;

                    stats.AttackDelay = 35;
                    stats.MaxHealth = 20;
                    stats.GoldForKill = 23;

                    stats.WeaponList.Add(new MeleeWeapon(stats, "PoisonTeeth", 1, 20, new AnimationDefinition(TileSheets.Effects, new TileIndex(4, 0), 4, 0, 0.5f)));

                    stats.MoveSpeed = 1f;
                    stats.ClipType = ClipTypes.Sky;
                    stats.usesPathing = false;
                    stats.AttackSoundEffect = SoundEffects.Teeth;
                    stats.DeathSoundEffect = SoundEffects.Squeek;
                    break;
                // MotherBat is drawn from the Monsters sheet. It has the longest AttackDelay among
                // the bats at 120, equal to Reaper's.
                case CreatureTypes.MotherBat:
                    stats.Name = "MotherBat";

                    // IdleTimeEach / 2 gives MotherBat the shortest facing time value of the bats.
                    stats.FacingTileDef = new AnimationDefinition(TileSheets.Monsters, new TileIndex(0, 15), 3, 0, AnimationDefinition.IdleTimeEach / 2);
                    stats.WalkingTileDef = new AnimationDefinition(TileSheets.Monsters, new TileIndex(0, 15), 3, 0, 1f / 12);
                    stats.AttackingTileDef = new AnimationDefinition(TileSheets.Monsters, new TileIndex(0, 15), 3, 0, 1f / 8);
                    stats.DeathTileDef = new AnimationDefinition(TileSheets.Monsters, new TileIndex(12, 15), 4, 0, 1f / 8);

                    stats.Faction = Factions.Monster;

                    stats.AttackDelay = 120;
                    stats.MaxHealth = 28;
                    stats.GoldForKill = 30;

                    stats.WeaponList.Add(new MeleeWeapon(stats, "PoisonTeeth", 1, 22, new AnimationDefinition(TileSheets.Effects, new TileIndex(4, 0), 4, 0, 0.5f)));
                    
                    // SpawnsMonstersOnDeath is set only in this case within this method.
                    stats.SpawnsMonstersOnDeath = true;
                    // At 0.5f, MotherBat's MoveSpeed is half that of the other bats.
                    stats.MoveSpeed = 0.5f;
                    stats.ClipType = ClipTypes.Sky;
                    stats.usesPathing = false;
                    stats.AttackSoundEffect = SoundEffects.Teeth;
                    stats.DeathSoundEffect = SoundEffects.Squeek;
                    break;
                #endregion Rat Monsters

                #region Walking Dead Monsters
                // The walking-dead cases share a MoveSpeed of 0.5f and the zombie attack sound.
                // Their facing uses IdleTimeEach / 2 and their walking uses 1f / 16.
                case CreatureTypes.Zombie:
                    stats.Name = "Zombie";

                    stats.FacingTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(0, 12), 1, IdleSpeed, AnimationDefinition.IdleTimeEach / 2);
                    stats.WalkingTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(0, 12), 2, 0, 1f / 16);
                    stats.AttackingTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(0, 12), 2, 0, 1f / 8);
                    stats.DeathTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(12, 12), 4, 0, 1f / 8);

                    stats.Faction = Factions.Monster;

                    // At 55, the basic zombie's AttackDelay is lower than BossZombie's 75 and
                    // higher than ScaryZombie's 35.
                    stats.AttackDelay = 55;   // Zombie
                    stats.HardModeIncreasedAttackSpeed = true;
                    stats.MaxHealth = 30;
                    stats.GoldForKill = 16;

                    stats.WeaponList.Add(new MeleeWeapon(stats, "BoneHands", 1, 14, new AnimationDefinition(TileSheets.Effects, new TileIndex(4, 0), 4, 0, 0.5f)));
                    
                    stats.MoveSpeed = 0.5f;
                    stats.AttackSoundEffect = SoundEffects.ZombieAttack;
                    stats.DeathSoundEffect = SoundEffects.DeathMonsterZombie;
                    break;
                case CreatureTypes.BossZombie:
                    // BossZombie shares the display name "Zombie" with the basic zombie, so the name
                    // cannot tell the two apart; use CreatureType instead.
                    stats.Name = "Zombie";

                    stats.FacingTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(0, 4), 1, IdleSpeed, AnimationDefinition.IdleTimeEach / 2);
                    stats.WalkingTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(0, 4), 2, 0, 1f / 16);
                    stats.AttackingTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(0, 4), 2, 0, 1f / 8);
                    stats.DeathTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(12, 4), 4, 0, 1f / 8);

                    stats.Faction = Factions.Monster;

                    // BossZombie attacks more slowly than the basic zombie (75 against 55) but has
                    // three times its health, 90 against 30.
                    stats.AttackDelay = 75;
                    stats.MaxHealth = 90;
                    stats.GoldForKill = 46;

                    stats.WeaponList.Add(new MeleeWeapon(stats, "SharpBoneHands", 1, 17, new AnimationDefinition(TileSheets.Effects, new TileIndex(4, 0), 4, 0, 0.5f)));

                    stats.MoveSpeed = 0.5f;
                    stats.AttackSoundEffect = SoundEffects.ZombieAttack;
                    stats.DeathSoundEffect = SoundEffects.DeathMonsterZombie;
                    // FireImmunity is set only on BossZombie here.
                    stats.FireImmunity = true;
                    break;
                // ScaryZombie combines the group's shortest delay, 35, with its highest health,
                // 170, and is worth 80 gold.
                case CreatureTypes.ScaryZombie:
                    stats.Name = "ScaryZombie";

                    stats.FacingTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(8, 1), 1, IdleSpeed, AnimationDefinition.IdleTimeEach / 2);
                    stats.WalkingTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(8, 1), 2, 0, 1f / 16);
                    stats.AttackingTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(8, 1), 2, 0, 1f / 8);
                    stats.DeathTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(8, 4), 4, 0, 1f / 8);

                    stats.Faction = Factions.Monster;

                    stats.AttackDelay = 35;
                    stats.MaxHealth = 170;
                    stats.GoldForKill = 80;

                    stats.WeaponList.Add(new MeleeWeapon(stats, "GraveDiggers", 1, 21, new AnimationDefinition(TileSheets.Effects, new TileIndex(4, 0), 4, 0, 0.5f)));

                    stats.MoveSpeed = 0.5f;
                    stats.AttackSoundEffect = SoundEffects.ZombieAttack;
                    stats.DeathSoundEffect = SoundEffects.DeathMonsterZombie;
                    break;
                // SeekerZombie is drawn from the Monsters sheet. It is the only case here that
                // sets Bleeds and OnlyTargetsPlayer.
                case CreatureTypes.SeekerZombie:
                    stats.Name = "SeekerZombie";

                    stats.FacingTileDef = new AnimationDefinition(TileSheets.Monsters, new TileIndex(8, 1), 1, IdleSpeed, AnimationDefinition.IdleTimeEach / 2);
                    stats.WalkingTileDef = new AnimationDefinition(TileSheets.Monsters, new TileIndex(8, 1), 2, 0, 1f / 16);
                    stats.AttackingTileDef = new AnimationDefinition(TileSheets.Monsters, new TileIndex(8, 1), 2, 0, 1f / 8);
                    // Its death animation is a single frame, where the other zombies use four.
                    stats.DeathTileDef = new AnimationDefinition(TileSheets.Monsters, new TileIndex(8, 4), 1, 0, 1f / 8);

                    stats.Faction = Factions.Monster;

                    stats.AttackDelay = 90;
                    stats.MaxHealth = 100;
                    stats.Bleeds = true;
                    stats.OnlyTargetsPlayer = true;
                    stats.GoldForKill = 28;

                    stats.WeaponList.Add(new MeleeWeapon(stats, "StaffOfDeath", 1, 15, new AnimationDefinition(TileSheets.Effects, new TileIndex(4, 0), 4, 0, 0.5f)));

                    stats.MoveSpeed = 0.5f;
                    stats.AttackSoundEffect = SoundEffects.ZombieAttack;
                    // The death sound comes from the player-death set rather than
                    // DeathMonsterZombie.
                    stats.DeathSoundEffect = SoundEffects.DeathPlayerMage;
                    break;
                #endregion Walking Dead Monsters

                #region Reaper Monsters
                // The reaper cases use the slowest movement in this method, 0.25f for Reaper and
                // BossReaper and 0.5f for ScaryReaper.
                case CreatureTypes.Reaper:
                    stats.Name = "Reaper";

                    stats.FacingTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(0, 5), 1, IdleSpeed, AnimationDefinition.IdleTimeEach / 2);
                    stats.WalkingTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(0, 5), 2, 0, 1f / 16);
                    stats.AttackingTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(8, 5), 1, 0, 1f / 16);
                    stats.DeathTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(12, 5), 4, 0, 1f / 16);

                    stats.Faction = Factions.Monster;

                    // At 120, Reaper's AttackDelay ties MotherBat's as the longest in this method.
                    stats.AttackDelay = 120;   // Reaper
                    stats.HardModeIncreasedAttackSpeed = true;
                    stats.MaxHealth = 150;
                    stats.GoldForKill = 51;

                    stats.WeaponList.Add(new MeleeWeapon(stats, "Scythe", 1, 22, new AnimationDefinition(TileSheets.Effects, new TileIndex(4, 0), 4, 0, 0.5f)));

                    stats.MoveSpeed = 0.25f;
                    stats.AttackSoundEffect = SoundEffects.ReaperAttack;
                    stats.DeathSoundEffect = SoundEffects.DeathMonsterReaper;
                    break;
                case CreatureTypes.BossReaper:
                    // BossReaper shares the display name "Reaper" with the basic reaper.
                    stats.Name = "Reaper";

                    stats.FacingTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(0, 13), 1, IdleSpeed, AnimationDefinition.IdleTimeEach / 2);
                    stats.WalkingTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(0, 13), 2, 0, 1f / 16);
                    stats.AttackingTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(8, 13), 1, 0, 1f / 16);
                    // BossReaper's death animation runs seven frames from the start of row 14,
                    // longer than the four-frame deaths elsewhere.
                    stats.DeathTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(0, 14), 7, 0, 1f / 16);

                    stats.Faction = Factions.Monster;

                    // BossReaper attacks far more often than Reaper (delay 40 against 120) with
                    // 230 health. Its scythe's second number, 20, is below Reaper's 22.
                    stats.AttackDelay = 40;
                    stats.MaxHealth = 230;
                    stats.GoldForKill = 110;

                    stats.WeaponList.Add(new MeleeWeapon(stats, "DeathScythe", 1, 20, new AnimationDefinition(TileSheets.Effects, new TileIndex(4, 0), 4, 0, 0.5f)));

                    stats.MoveSpeed = 0.25f;
                    stats.AttackSoundEffect = SoundEffects.ReaperAttack;
                    stats.DeathSoundEffect = SoundEffects.DeathMonsterReaper;
                    // ArrowImmunity is set only on BossReaper.
                    stats.ArrowImmunity = true;
                    break;
                // ScaryReaper has the highest health, 600, and the highest gold reward, 212, of
                // any case, with the shortest monster delay of 30.
                case CreatureTypes.ScaryReaper:
                    stats.Name = "ScaryReaper";

                    stats.FacingTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(0, 0), 1, IdleSpeed, AnimationDefinition.IdleTimeEach / 2);
                    stats.WalkingTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(0, 0), 2, 0, 1f / 16);
                    stats.AttackingTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(8, 0), 1, 0, 1f / 16);
                    stats.DeathTileDef = new AnimationDefinition(TileSheets.Player, new TileIndex(12, 0), 4, 0, 1f / 16);

                    stats.Faction = Factions.Monster;

                    stats.AttackDelay = 30;
                    stats.MaxHealth = 600;
                    stats.GoldForKill = 212;

                    stats.WeaponList.Add(new MeleeWeapon(stats, "SoulScythe", 1, 25, new AnimationDefinition(TileSheets.Effects, new TileIndex(4, 0), 4, 0, 0.5f)));

                    stats.MoveSpeed = 0.5f;
                    stats.AttackSoundEffect = SoundEffects.ReaperScaryAttack;
                    stats.DeathSoundEffect = SoundEffects.ReaperScaryDeath;
                    break;
                // MimicReaper's tile layout on the Monsters sheet matches the Summoner's on the
                // Player sheet: facing (0, 9), four walking frames from (0, 10), attacking (8, 9)
                // and death from (4, 9).
                case CreatureTypes.MimicReaper:
                    stats.Name = "MimicReaper";

                    stats.FacingTileDef = new AnimationDefinition(TileSheets.Monsters, new TileIndex(0, 9), 1, 0, AnimationDefinition.IdleTimeEach);

                    stats.WalkingTileDef = new AnimationDefinition(TileSheets.Monsters, new TileIndex(0, 10), 4, 0, 1f / 8);
                    stats.AttackingTileDef = new AnimationDefinition(TileSheets.Monsters, new TileIndex(8, 9), 1, 0, AnimationDefinition.IdleTimeEach);
                    stats.DeathTileDef = new AnimationDefinition(TileSheets.Monsters, new TileIndex(4, 9), 4, 0, 1f / 16);

                    stats.Faction = Factions.Monster;

                    stats.AttackDelay = 40;
                    stats.MaxHealth = 200;
                    stats.GoldForKill = 127;
                    // OnlyMovesWhenPlayerMoves is set only in this case within this method.
                    stats.OnlyMovesWhenPlayerMoves = true;

                    // Sickle is constructed from stats alone, with no name or numbers passed here.
                    stats.WeaponList.Add(new Sickle(stats));

                    stats.MoveSpeed = 1;
                    stats.AttackSoundEffect = SoundEffects.Sword;
                    stats.DeathSoundEffect = SoundEffects.DeathMonsterReaper;

                    break;
                #endregion
                #region Other Monsters
                // The Merchant sits under Other Monsters but uses the Player faction. It is
                // Invulnerable, pays no gold, and doesn't use pathing.
                case CreatureTypes.Merchant:
                    stats.Name = "Merchant";

                    stats.FacingTileDef = new AnimationDefinition(TileSheets.Monsters, new TileIndex(0, 13), 1, IdleSpeed, AnimationDefinition.IdleTimeEach / 2);
                    stats.WalkingTileDef = new AnimationDefinition(TileSheets.Monsters, new TileIndex(0, 13), 2, 0, 1f / 16);
                    stats.AttackingTileDef = new AnimationDefinition(TileSheets.Monsters, new TileIndex(8, 13), 1, 0, 1f / 16);
                    stats.DeathTileDef = new AnimationDefinition(TileSheets.Monsters, new TileIndex(12, 0), 4, 0, 1f / 16);

                    stats.Faction = Factions.Player;

                    stats.AttackDelay = 30;
                    stats.MaxHealth = 99;
                    stats.GoldForKill = 0;
                    stats.usesPathing = false;
                    stats.Invulnerable = true;

                    // The Moneybag weapon, with its value of 40, together with RangedAttack below,
                    // makes the Merchant the second ranged creature alongside ScorpionRat.
                    stats.WeaponList.Add(new Moneybag(stats, 40));
                    stats.MoveSpeed = 1f;
                    stats.RangedAttack = true;
                    stats.AttackSoundEffect = SoundEffects.MerchantAttack;
                    break;
                #endregion
                #region Default, else return null
                // Any type without a case, including values added to CreatureTypes later, returns
                // null rather than a default CreatureStats.
                default:
                    return null;
                #endregion Default
            }

            // Reached only through a case's break, so the returned object always has CreatureType
            // and the case's fields set.
            return stats;
        }
    }
}
