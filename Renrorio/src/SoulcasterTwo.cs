/*
 * Configures and loads content for the Soulcaster II variant of the shared SoulcasterGame engine.
 * Initialize writes screen size, storage, content paths, gameplay limits and the floor orders into
 * engine-wide settings, calls the base setup, and then installs this game's title, credits and
 * statistics scenes, music and spirit world. LoadAssets likewise lets the base class load its
 * content first, then registers portraits, songs and sound effects under enum keys that other code
 * uses to play them. Settings are mostly static or singleton members, so this class fills shared
 * state rather than holding its own.
 */
using Microsoft.Xna.Framework;
using Renrorio.Actors.Creatures;
using Renrorio.ContentMgmt;
using Renrorio.Controls;
using Renrorio.GameModes;
using Renrorio.Graphics;
using Renrorio.MapData;
using Renrorio.Menus;

namespace Renrorio
{
	/// <summary>
	/// Game-specific subclass whose overrides of the engine's setup and asset-loading hooks make
	/// the generic engine behave as Soulcaster II.
	/// </summary>
	class SoulcasterTwo : SoulcasterGame
	{
		/// <summary>
		/// Holds a single test floor name, kept apart from the campaign list below.
		/// </summary>
		static readonly string[] _debugFloors = new string[] { "TestEverything" };

		/// <summary>
		/// Campaign order as 32 floor names, grouped by the inline arc comments; position in the
		/// array is the play order once it is handed to FloorList.Floors.
		/// </summary>
		static readonly string[] _floors = new string[]
		{
			// Intro arc.
			"Ambushed2", 
			
			"Aeox2",
			
			"MerchantHut2",
			
			"BloodfireTheRevenge",
			
			"OutdoorsAtLast",
			
			"Gatehouse2",
			
			"Entryway",
			
			"Cavern",
			
			// The "Jumped by Undead" arc.
			"Gauntlet",
			"FullUnderground",
			"VolcanoSpiral",
			
			"HadesAlamo",
			
			"ToTheDesert",
			
			"Diagonally",
			
			"DesertClearing",
			
			"MyVillage",

            // The "Twilight's Last Gleaming" arc.
            "BatAttack", 
			"SeekerChain",
			"Escape",
			
			"ViciousTraps",
			"Rotators",
			"SelectYourPath",
			
			"ShaeduReturns",
			
			"RiverRapids",
			"TinyMaze2",
			
			"Teleporter", 

			"EnemyWaves",
			"Gargantuan",
			"FirstGate2",
			
			"MomentsOfTruth",
			
			"Faraway",
			"GladeOfKings"
		};

		/// <summary>
		/// Ten optional challenge floors, passed to FloorList.ChallengeRooms; "Gatehouse" here and
		/// "Gatehouse2" in the campaign are different strings and so name different floors.
		/// </summary>
		private static string[] _challengeRoomFloors = new string[]
		{
			"SidurisGarden",
			"Maze2",
			"BehindDoorNumberOne",
			"Sandworm",
			"SwampTowerDefense",
			"TwoBuildings",
			"NinePlatforms",
			"CloseQuarters",
			"Onslaught",
			"Gatehouse",
		};
		/// <summary>
		/// Values are assigned before base.Initialize, so they are already in place when the base
		/// setup runs; scene, song and spirit-world assignments come after it returns.
		/// </summary>
		protected override void Initialize()
		{
			// A 22 by 16 tile viewport, so 352 tiles are visible at once.
			ScreenWidthInTiles = 22;
			ScreenHeightInTiles = 16;
            // Story text wraps at 25 columns, a little wider than the 22-tile screen width.
            StorySequence.TextWrapColumns = 25;
			StorageContainerName = "Soulcaster2";
            Sfx.SfxPath = "Audio/Sfx/";
            ContentProjectName = "Soulcaster2Content";
            // Enables the merchant as a playable choice and caps weapon upgrades at level 5.
            CanPlayAsMerchant = true;
            StartingLevelSpecialModes = 5;
            MaxWeaponLevel = 5;
            // Both floor arrays go to static FloorList members, so every part of the game reads
            // the same campaign and challenge lists.
            FloorList.Floors = _floors;
            FloorList.ChallengeRooms = _challengeRoomFloors;
			// Relative path that climbs five directory levels and then descends into
			// RenrorioGame/Content; where it ends up depends on the directory it is resolved
			// against.
			ContentEditorSaveDirectory = "../../../../../RenrorioGame/Content";
			// Calls the engine's own setup between the setting assignments above and the scene and
			// song assignments below.
			base.Initialize();
			// Puts this game's own menu, credits and statistics screens into the scene table under
			// the shared Scenes keys.
			SceneManager.SetSceneTableEntry(Scenes.TitleMenu, new SoulcasterTwoTitleMenu());
            SceneManager.SetSceneTableEntry(Scenes.Credits, new SoulcasterTwoCredits());
            SceneManager.SetSceneTableEntry(Scenes.PlayStatistics, new SoulcasterTwoPlayStatistics());
            // The title menu's song key is set here, while LoadAssets binds that key to the
            // Soulcaster2 music file.
            SceneManager.TitleMenu.Song = Songs.TitleLoop;
            ActionMode.Instance.MerchantSong = Songs.SoulcasterTwoMerchant;
            // Lets scroll use sometimes summon a friendly monster in action mode for this game.
            ActionMode.Instance.ChanceToSummonFriendlyMonsterOnScrollUse = true;
			// Replaces the spirit world with the Soulcaster II version after the base setup has
			// run.
			SpiritWorld = new SoulcasterTwoSpiritWorld();
		}
		
		/// <summary>
		/// Binds enum keys to content paths so later code can ask for a portrait, song or sound by
		/// key instead of by file name.
		/// </summary>
		protected override void LoadAssets()
		{
			// The base class loads its shared assets first; the registrations below then add this
			// game's content to them.
			base.LoadAssets();
			TileFactory.LoadPortrait(Portraits.Archer, "Portraits/portrait_archer");
			TileFactory.LoadPortrait(Portraits.Tank, "Portraits/portrait_tank");
			TileFactory.LoadPortrait(Portraits.Bomber, "Portraits/portrait_bomber");
			TileFactory.LoadPortrait(Portraits.Merchant, "Portraits/portrait_merchant");
            TileFactory.LoadPortrait(Portraits.Zombie, "Portraits/portrait_zombie");
            TileFactory.LoadPortrait(Portraits.Shadowcaster, "Portraits/portrait_shadowcaster");
            // Songs are given as paths under Audio/Music, while sound effects below are given as
            // names that the engine resolves against Sfx.SfxPath, set to Audio/Sfx/ in Initialize.
            SoundPlayer.LoadSongAsset(Songs.TitleLoop, "Audio/Music/Soulcaster2");
            SoundPlayer.LoadSongAsset(Songs.GameOver, "Audio/Music/Storybook");
            SoundPlayer.LoadSongAsset(Songs.Loss, "Audio/Music/DeathEmerges");
            SoundPlayer.LoadSongAsset(Songs.Victory, "Audio/Music/Untouched");
            SoundPlayer.LoadSongAsset(Songs.Boss, "Audio/Music/DeepFire");
            SoundPlayer.LoadSongAsset(Songs.FullWingMsx, "Audio/Music/Alliance");
            SoundPlayer.LoadSongAsset(Songs.SoulcasterTwoMerchant, "Audio/Music/Merchant2");
            SoundPlayer.LoadSongAsset(Songs.Fearless, "Audio/Music/Fearless");
            SoundPlayer.LoadSongAsset(Songs.SurasshuEightBit, "Audio/Music/SurasshuEightBit");
            // The third argument runs from 0.07 for the wind loop up to 0.8 for the boss
            // transition among these calls, so each effect is registered with its own level.
            SoundPlayer.LoadSfxAsset(SoundEffects.PlayerAttack, "arrow_flight_hi", 0.27f);
			SoundPlayer.LoadSfxAsset(SoundEffects.TossBomb, "toss1", 0.7f);
			SoundPlayer.LoadSfxAsset(SoundEffects.Splosion, "burst_low", 0.7f); // bomb blast
            SoundPlayer.LoadSfxAsset(SoundEffects.Akzidenz, "scrape", 0.5f); // scrape, used for Akzidenz
            SoundPlayer.LoadSfxAsset(SoundEffects.Seeker, "noise1", 0.3f); // seeking noises, used for Seeker
            SoundPlayer.LoadSfxAsset(SoundEffects.Shroom, "noize2", 0.5f); // shroom spore
            // PlayerDying and BatDying both use living/chirp1 at 0.5, so two keys share one sound
            // file.
            SoundPlayer.LoadSfxAsset(SoundEffects.PlayerDying, "living/chirp1", 0.5f); // player's death
            SoundPlayer.LoadSfxAsset(SoundEffects.Bats, "living/bat_die", 0.4f); // bat attack
            SoundPlayer.LoadSfxAsset(SoundEffects.BatDying, "living/chirp1", 0.5f); // bat death
            SoundPlayer.LoadSfxAsset(SoundEffects.BirdAttack, "living/birdy2", 0.5f); // bird attack
            SoundPlayer.LoadSfxAsset(SoundEffects.BondageImmobilizer, "living/menacing", 0.5f); // bondage device's immobilize (menacing humanoid sound)
            SoundPlayer.LoadSfxAsset(SoundEffects.CaskedUnblocked, "living/death3", 0.4f); // bondage device gets released
            SoundPlayer.LoadSfxAsset(SoundEffects.GhostDying, "living/death1", 0.5f); // ghost death
            SoundPlayer.LoadSfxAsset(SoundEffects.GhostHarassment, "living/cry_of_undead2", 0.6f); // ghost harassment
            SoundPlayer.LoadSfxAsset(SoundEffects.GraveyardReaper, "living/scaryreaper2", 0.5f); // graveyard reapers warm-up
            SoundPlayer.LoadSfxAsset(SoundEffects.GrvdGhostlyChant, "living/scaryreaper4", 0.6f); // graveyard reapers appear
            SoundPlayer.LoadSfxAsset(SoundEffects.GrvdGhostlyWhisper, "living/scaryreaper3", 0.65f); // graveyard reapers disappear
            SoundPlayer.LoadSfxAsset(SoundEffects.HeavySwordSwing, "whoosh3", 0.5f); // heavy sword swing
            SoundPlayer.LoadSfxAsset(SoundEffects.HorseShotInnocentPerson, "living/archer_die2", 0.45f); // horse shot by innocent person
            SoundPlayer.LoadSfxAsset(SoundEffects.IndEnemyDying, "living/human1", 0.5f); // "industrial human" enemies die
            SoundPlayer.LoadSfxAsset(SoundEffects.MedicineWingStrikeBack, "living/zombie_death", 0.5f); // medicine wing strike back
            SoundPlayer.LoadSfxAsset(SoundEffects.NonMagWearsOff, "rip", 0.3f); // ring/bracelet/necklace wears off
            SoundPlayer.LoadSfxAsset(SoundEffects.PassiveItemUse, "burst_hi", 0.3f); // use a passive item on a wall
            SoundPlayer.LoadSfxAsset(SoundEffects.PotionBomb, "explosion", 0.65f); // potion bomb
            SoundPlayer.LoadSfxAsset(SoundEffects.MpCharge, "blarble", 0.45f); // restore mp
            SoundPlayer.LoadSfxAsset(SoundEffects.ShadeHeal, "absorb", 0.3f); // shade heal
            SoundPlayer.LoadSfxAsset(SoundEffects.ShroomBite, "lowness", 0.6f); // shroom bite
            SoundPlayer.LoadSfxAsset(SoundEffects.ShroomLashOut, "lowblast2", 0.4f); // shroom activate
            SoundPlayer.LoadSfxAsset(SoundEffects.Shwinge, "break_glass", 0.5f); // tractor beam suck
            SoundPlayer.LoadSfxAsset(SoundEffects.SwapPackSwap, "ui_sharp1", 0.3f); // swap
            SoundPlayer.LoadSfxAsset(SoundEffects.SwapParalyze, "switch2", 0.5f); // swap affected
            SoundPlayer.LoadSfxAsset(SoundEffects.BossTransition, "gamestart", 0.8f); // boss transition
            SoundPlayer.LoadSfxAsset(SoundEffects.TractorBeamDrop, "break_lo_flange", 0.5f); // tractor beam drop ammo
            SoundPlayer.LoadSfxAsset(SoundEffects.TractorBeamActivate, "coins2", 0.7f); // tractor beam
            SoundPlayer.LoadSfxAsset(SoundEffects.GetCoin, "coins1", 0.7f); // pick up coin
            // One key serves buying, weapon re-empowerment and the score count on the game-over
            // and victory screens, so changing its file or level changes all of those.
            SoundPlayer.LoadSfxAsset(SoundEffects.BuySomething, "powerup_mega", 0.7f); // buy item, re-empower weapon, and waiting game overs and victories score count sound
            SoundPlayer.LoadSfxAsset(SoundEffects.SpiritExtraction, "powerup_8bit", 0.5f); // restore HP
            SoundPlayer.LoadSfxAsset(SoundEffects.SoulExtraction, "burst_short2", 0.45f); // extract soul
            SoundPlayer.LoadSfxAsset(SoundEffects.SoulPurify, "scroll_pickup", 0.55f); // purify soul
            SoundPlayer.LoadSfxAsset(SoundEffects.WounItemPickUp, "powerup2", 0.3f); // pick up wound item
            // Only the two ambient entries pass true as the fourth argument; the later calls pass
            // false explicitly, and the earlier ones omit it.
            SoundPlayer.LoadSfxAsset(SoundEffects.Wind, "wind_lp", 0.07f, true); // ambient wind
            SoundPlayer.LoadSfxAsset(SoundEffects.Stream, "stream_lp", 0.12f, true); // ambient stream
            SoundPlayer.LoadSfxAsset(SoundEffects.RenrorioLogo, "logo", 0.2f, false); // play Renrorio logo
            SoundPlayer.LoadSfxAsset(SoundEffects.WyrmSplash, "water_splash", 0.6f, false); // play wyrm splash
            SoundPlayer.LoadSfxAsset(SoundEffects.SecretFound, "secret", 0.3f, false); // play "found a secret" sound
            SoundPlayer.LoadSfxAsset(SoundEffects.MechanicalImpact, "mechanical_impact", 0.4f, false); // play "spweeeonk" sound
            SoundPlayer.LoadSfxAsset(SoundEffects.PutridBlood, "Blooddrip", 0.2f, false); // plays a putrid-blood-pool-like sound
            // Registered at 0.6, one of the louder levels among these effects, with no note on
            // where it is used.
            SoundPlayer.LoadSfxAsset(SoundEffects.Splatt, "Splatt", 0.6f, false);
            SoundPlayer.LoadSfxAsset(SoundEffects.Faceplant, "faceplant", 0.25f, false); // comical but close-to-fleshy slap when hitting the ground.
            SoundPlayer.LoadSfxAsset(SoundEffects.EnemyHit, "groan", 0.3f, false); // generic enemy damage sound
            SoundPlayer.LoadSfxAsset(SoundEffects.BurstHarsh, "burst_harsh", 0.5f, false); // shadowcaster explosion
            SoundPlayer.LoadSfxAsset(SoundEffects.GunCock, "spittle", 0.3f, false); // trapper weapon
            SoundPlayer.LoadSfxAsset(SoundEffects.GoldImpact, "GoldImpact2", 0.4f, false);
            // Last registration; a new effect needs a SoundEffects member and a matching call here
            // before other code can play it.
            SoundPlayer.LoadSfxAsset(SoundEffects.LongHissing, "burst_drop_quik", 0.35f, false);
		}
	}
}
