using Renrorio.MapData;

namespace Renrorio.GameModes
{
	/// <summary>
	/// The state of a run and the names of the game modes.
	/// </summary>
	class ActionMode
	{
		public static readonly ActionMode Instance = new ActionMode();
		public static bool IsHardMode;

		public Songs MerchantSong;
		public bool ChanceToSummonFriendlyMonsterOnScrollUse;
		/// <summary>
		/// The unlocked mode being played, or None for the normal and hard modes.
		/// </summary>
		public Unlockables CurrentUnlockedMode = Unlockables.None;

		public static string GetGameModeName(Unlockables mode)
		{
			switch (mode)
			{
				case Unlockables.ModePearlsOut: return "Pearls Out Mode";
				case Unlockables.ModeHardcore: return "Hardcore Mode";
				case Unlockables.ModePolyamory: return "Polyamory Mode";
				case Unlockables.ModePerishable: return "Perishable Mode";
				case Unlockables.ModeRiverRunsThrough: return "River Runs Through Mode";
				case Unlockables.ModeCollateral: return "Collateral Mode";
				case Unlockables.ModeOverwhelm: return "Overwhelm Mode";
				default: return IsHardMode ? "Hard Mode" : "Normal Mode";
			}
		}
	}
}
