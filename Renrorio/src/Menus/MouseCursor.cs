/*
 * Holds one shared cursor object whose Hidden flag any code can set or read.
 */
namespace Renrorio.Menus
{
	class MouseCursor
	{
		public static readonly MouseCursor Instance = new MouseCursor();

		public bool Hidden;
	}
}
