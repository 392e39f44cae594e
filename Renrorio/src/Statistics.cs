/*
 * Loads play totals from Statistics.txt in the user's storage folder into static fields and hands
 * them out: the total time as an hours string, and summon counts by creature type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Renrorio.MapData;

namespace Renrorio
{
	/// <summary>
	/// Play totals, read from the saved data: lines of "TotalTime=h:mm:ss", "TotalDeathCount=n"
	/// and "creature type=summon count".
	/// </summary>
	static class Statistics
	{
		public static TimeSpan TotalTime;
		public static int TotalDeathCount;
		static readonly Dictionary<CreatureTypes, int> _summonCounts = new Dictionary<CreatureTypes, int>();

		public static string TotalTimeString
		{
			// Hours come from TotalHours, so whole days fold in: 1.02:03:04 shows as 26:03:04.
			get { return string.Format("{0}:{1:00}:{2:00}", (int)TotalTime.TotalHours, TotalTime.Minutes, TotalTime.Seconds); }
		}

		public static int TotalSummonCountsFor(CreatureTypes creatureType)
		{
			int count;
			// A creature type that was never loaded leaves count at 0.
			_summonCounts.TryGetValue(creatureType, out count);
			return count;
		}

		public static void Load()
		{
			string path = Path.Combine(User.StorageFolder, "Statistics.txt");
			if (!File.Exists(path))
				return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] parts = line.Split('=');
				if (parts[0] == "TotalTime")
					TotalTime = TimeSpan.Parse(parts[1]);
				else if (parts[0] == "TotalDeathCount")
					TotalDeathCount = Int32.Parse(parts[1]);
				else
					_summonCounts[(CreatureTypes)Enum.Parse(typeof(CreatureTypes), parts[0])] = Int32.Parse(parts[1]);
			}
		}
	}
}
