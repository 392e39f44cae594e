using System.Collections.Generic;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
using Renrorio.ContentMgmt;
using Renrorio.MapData;

namespace Renrorio
{
	enum SoundEffects
	{
		PlayerAttack,
		TossBomb,
		Splosion,
		Akzidenz,
		Seeker,
		Shroom,
		PlayerDying,
		Bats,
		BatDying,
		BirdAttack,
		BondageImmobilizer,
		CaskedUnblocked,
		GhostDying,
		GhostHarassment,
		GraveyardReaper,
		GrvdGhostlyChant,
		GrvdGhostlyWhisper,
		HeavySwordSwing,
		HorseShotInnocentPerson,
		IndEnemyDying,
		MedicineWingStrikeBack,
		NonMagWearsOff,
		PassiveItemUse,
		PotionBomb,
		MpCharge,
		ShadeHeal,
		ShroomBite,
		ShroomLashOut,
		Shwinge,
		SwapPackSwap,
		SwapParalyze,
		BossTransition,
		TractorBeamDrop,
		TractorBeamActivate,
		GetCoin,
		BuySomething,
		SpiritExtraction,
		SoulExtraction,
		SoulPurify,
		WounItemPickUp,
		Wind,
		Stream,
		RenrorioLogo,
		WyrmSplash,
		SecretFound,
		MechanicalImpact,
		PutridBlood,
		Splatt,
		Faceplant,
		EnemyHit,
		BurstHarsh,
		GunCock,
		GoldImpact,
		LongHissing,
		Flesh,
		DeathPlayerMelee,
		DeathPlayerArrow,
		Wood,
		DeathPlayerSpear,
		Explode,
		Rodent,
		DeathMonsterRodent,
		NastySting,
		Teeth,
		Squeek,
		ZombieAttack,
		DeathMonsterZombie,
		DeathPlayerMage,
		ReaperAttack,
		DeathMonsterReaper,
		ReaperScaryAttack,
		ReaperScaryDeath,
		Sword,
		MerchantAttack
	}

	/// <summary>
	/// Songs and sound effects by their enum keys, loaded from content.
	/// </summary>
	static class SoundPlayer
	{
		static readonly Dictionary<Songs, Song> _songs = new Dictionary<Songs, Song>();
		static readonly Dictionary<SoundEffects, SoundEffectInstance> _soundEffects = new Dictionary<SoundEffects, SoundEffectInstance>();

		public static void LoadSongAsset(Songs song, string assetName)
		{
			_songs[song] = SoulcasterGame.ContentManager.Load<Song>(assetName);
		}

		/// <summary>
		/// The asset is found under Sfx.SfxPath; volume runs from 0 to 1, and a looped effect
		/// repeats until it is stopped.
		/// </summary>
		public static void LoadSfxAsset(SoundEffects soundEffect, string assetName, float volume, bool loop = false)
		{
			SoundEffectInstance instance = SoulcasterGame.ContentManager.Load<SoundEffect>(Sfx.SfxPath + assetName).CreateInstance();
			instance.Volume = volume;
			instance.IsLooped = loop;
			_soundEffects[soundEffect] = instance;
		}

		/// <summary>
		/// Plays the song over and over; a song that is already playing goes on.
		/// </summary>
		public static void PlayMusic(Songs song)
		{
			Song music;
			if (_songs.TryGetValue(song, out music) && MediaPlayer.Queue.ActiveSong != music)
			{
				MediaPlayer.IsRepeating = true;
				MediaPlayer.Play(music);
			}
		}
	}
}
