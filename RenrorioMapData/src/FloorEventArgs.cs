/*
 * Event data carrying the one Floor that an event concerns.
 */
using System;

namespace Renrorio.MapData
{
	public class FloorEventArgs : EventArgs
	{
		public readonly Floor Floor;

		public FloorEventArgs(Floor f)
		{
			Floor = f;
		}
	}
}
