using System;

namespace Renrorio.MapData
{
	/// <summary>
	/// A tile's column and row on a floor, stored as "X,Y".
	/// </summary>
	public struct MapGridPosition
	{
		public int X;
		public int Y;

		/// <summary>
		/// Lies off every floor, so it never names a tile.
		/// </summary>
		public static readonly MapGridPosition Empty = new MapGridPosition(-1, -1);

		public MapGridPosition(int x, int y)
		{
			X = x;
			Y = y;
		}

		public override string ToString()
		{
			return X + "," + Y;
		}

		public static MapGridPosition FromString(string value)
		{
			string[] parts = value.Split(',');
			return new MapGridPosition(Int32.Parse(parts[0]), Int32.Parse(parts[1]));
		}

		public override bool Equals(object obj)
		{
			return obj is MapGridPosition && (MapGridPosition)obj == this;
		}

		public override int GetHashCode()
		{
			return X * 397 ^ Y;
		}

		public static bool operator ==(MapGridPosition a, MapGridPosition b)
		{
			return a.X == b.X && a.Y == b.Y;
		}

		public static bool operator !=(MapGridPosition a, MapGridPosition b)
		{
			return !(a == b);
		}
	}
}
