using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Renrorio.Graphics;

namespace Renrorio.Menus
{
	enum WindowBorderStyles
	{
		/// <summary>
		/// A dark box with a light one-pixel frame.
		/// </summary>
		Basic
	}

	/// <summary>
	/// The box a menu is shown in.
	/// </summary>
	class Window
	{
		public Rectangle Bounds;
		public WindowBorderStyles BorderStyle;

		/// <summary>
		/// Places the window's top left corner at x, y in pixels, sized in rows and columns of 16
		/// pixels.
		/// </summary>
		public void SetDimensions(int x, int y, int rows, int columns, WindowBorderStyles borderStyle)
		{
			Bounds = new Rectangle(x, y, columns * 16, rows * 16);
			BorderStyle = borderStyle;
		}

		public void Draw(SpriteBatch spriteBatch)
		{
			spriteBatch.Draw(Control.Pixel, Bounds, Color.LightGray);
			Rectangle inside = Bounds;
			inside.Inflate(-1, -1);
			spriteBatch.Draw(Control.Pixel, inside, Color.MidnightBlue);
		}
	}
}
