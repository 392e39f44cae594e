using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Renrorio.GameModes
{
	/// <summary>
	/// One credit: its titles, then the names under them, a 16-pixel line each.
	/// </summary>
	class GameCredit
	{
		readonly string[] _titles;
		readonly string[] _names;

		public GameCredit(string[] titles, string[] names)
		{
			_titles = titles;
			_names = names;
		}

		public int LineCount
		{
			get { return _titles.Length + _names.Length; }
		}

		/// <summary>
		/// Draws the lines centred on the screen, the first at y.
		/// </summary>
		public void Draw(SpriteBatch spriteBatch, int y)
		{
			for (int i = 0; i < LineCount; i++)
			{
				bool isTitle = i < _titles.Length;
				string line = isTitle ? _titles[i] : _names[i - _titles.Length];
				float x = (spriteBatch.GraphicsDevice.Viewport.Width - SoulcasterGame.MainFont.MeasureString(line).X) / 2;
				spriteBatch.DrawString(SoulcasterGame.MainFont, line, new Vector2((int)x, y + i * 16), isTitle ? Color.Gray : Color.White);
			}
		}
	}
}
