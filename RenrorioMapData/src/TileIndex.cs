using System;

namespace Renrorio.MapData
{
	/// <summary>
	/// A tile's column and row on its sheet, with the frame count and delay of an animation that
	/// starts there. Floor layers store it as "X,Y".
	/// </summary>
	public struct TileIndex
	{
		public int X;
		public int Y;
		public int FrameCount;
		/// <summary>
		/// Update ticks each frame is shown.
		/// </summary>
		public int FrameDelay;

		public static readonly TileIndex Empty = new TileIndex(-1, -1);

		public TileIndex(int x, int y)
		{
			X = x;
			Y = y;
			FrameCount = 0;
			FrameDelay = 0;
		}

		/// <summary>
		/// Converts seconds per frame to update ticks at 60 updates a second.
		/// </summary>
		public static int GetFrameRateFromFloat(float frameRate)
		{
			return (int)Math.Round(frameRate * 60);
		}

		public override string ToString()
		{
			return X + "," + Y;
		}

		public static TileIndex FromString(string value)
		{
			string[] parts = value.Split(',');
			return new TileIndex(Int32.Parse(parts[0]), Int32.Parse(parts[1]));
		}
	}
}
