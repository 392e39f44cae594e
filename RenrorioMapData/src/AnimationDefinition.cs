/*
 * Describes an animation as a starting tile on a tile sheet plus a frame skip, with a fixed
 * per-frame time for idle animations.
 */
namespace Renrorio.MapData
{
	public class AnimationDefinition
	{
		/// <summary>
		/// Seconds each frame of an idle animation is shown.
		/// </summary>
		public const float IdleTimeEach = 0.25f;

		public readonly TileSheets TileSheet;
		public readonly TileIndex TileStart;
		public readonly int FrameSkip;

		public AnimationDefinition(TileSheets tileSheet, TileIndex index, int frames, int frameSkip, float frameRate)
		{
			TileSheet = tileSheet;
			TileStart = index;
			FrameSkip = frameSkip;
			// The frame count and delay are stored on the start tile itself, so that tile carries
			// the animation's timing; the shorter constructors keep whatever values the passed
			// tile already holds.
			TileStart.FrameCount = frames;
			TileStart.FrameDelay = TileIndex.GetFrameRateFromFloat(frameRate);
		}

		public AnimationDefinition(TileSheets tileSheet, TileIndex index, int frameSkip)
		{
			TileSheet = tileSheet;
			TileStart = index;
			FrameSkip = frameSkip;
		}

		public AnimationDefinition(TileSheets tileSheet, TileIndex index)
		{
			TileSheet = tileSheet;
			TileStart = index;
			FrameSkip = 0;
		}
	}
}
