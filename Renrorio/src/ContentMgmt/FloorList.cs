namespace Renrorio.ContentMgmt
{
	/// <summary>
	/// The floor names of the story, in play order, and of the optional challenge rooms.
	/// </summary>
	static class FloorList
	{
		public static string[] Floors;
		public static string[] ChallengeRooms;
	}
}
