using System;
using System.Collections.Generic;
using System.IO;

namespace Renrorio
{
	enum Unlockables
	{
		None,
		TitlesPlayStatistics,
		TitlesCredits,
		ModePearlsOut,
		ModeHardcore,
		ModePolyamory,
		ModePerishable,
		ModeRiverRunsThrough,
		ModeCollateral,
		ModeOverwhelm
	}

	class User
	{
		public static readonly User Instance = new User();
		public static UnlockableData UnlockableData = new UnlockableData();

		/// <summary>
		/// True until a start key or button is pressed on the title screen.
		/// </summary>
		public bool MustSelectController = true;

		/// <summary>
		/// The folder of the saved data, named by SoulcasterGame.StorageContainerName.
		/// </summary>
		public static string StorageFolder
		{
			get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), SoulcasterGame.StorageContainerName); }
		}
	}

	/// <summary>
	/// What the player has unlocked, saved as one name a line.
	/// </summary>
	class UnlockableData
	{
		readonly HashSet<Unlockables> _unlocked = new HashSet<Unlockables>();

		static string FilePath
		{
			get { return Path.Combine(User.StorageFolder, "Unlockables.txt"); }
		}

		public void Unlock(Unlockables unlockable)
		{
			_unlocked.Add(unlockable);
		}

		public bool IsUnlocked(Unlockables unlockable)
		{
			return _unlocked.Contains(unlockable);
		}

		public void Save()
		{
			Directory.CreateDirectory(User.StorageFolder);
			var lines = new List<string>();
			foreach (var unlockable in _unlocked)
				lines.Add(unlockable.ToString());
			File.WriteAllLines(FilePath, lines);
		}

		/// <summary>
		/// Nothing is unlocked where no data was saved.
		/// </summary>
		public static UnlockableData Load()
		{
			var data = new UnlockableData();
			if (File.Exists(FilePath))
				foreach (string line in File.ReadAllLines(FilePath))
					data.Unlock((Unlockables)Enum.Parse(typeof(Unlockables), line));
			return data;
		}
	}
}
