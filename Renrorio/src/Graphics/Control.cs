using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Renrorio.Graphics
{
	/// <summary>
	/// A screen or a part of one. All controls draw with one shared SpriteBatch.
	/// </summary>
	class Control
	{
		public static SpriteBatch SpriteBatch;
		static Texture2D _pixel;

		/// <summary>
		/// A white pixel, stretched to fill rectangles.
		/// </summary>
		public static Texture2D Pixel
		{
			get
			{
				if (_pixel == null)
				{
					_pixel = new Texture2D(SpriteBatch.GraphicsDevice, 1, 1);
					_pixel.SetData(new[] { Color.White });
				}
				return _pixel;
			}
		}

		public virtual void Initialize() { }

		/// <summary>
		/// Called each time the control becomes the current scene.
		/// </summary>
		public virtual void Focus() { }

		public virtual void Update() { }

		public virtual void Draw() { }
	}
}
