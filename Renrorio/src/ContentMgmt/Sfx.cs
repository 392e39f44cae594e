namespace Renrorio.ContentMgmt
{
	static class Sfx
	{
		/// <summary>
		/// Content folder of the sound effects, ending with a separator.
		/// </summary>
		public static string SfxPath;
	}
}
