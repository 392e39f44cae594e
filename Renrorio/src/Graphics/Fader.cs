using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Renrorio.Graphics
{
	/// <summary>
	/// Covers the screen in black that clears over a number of updates.
	/// </summary>
	class Fader
	{
		int _frames;
		int _framesLeft;

		public void FadeIn(int frames)
		{
			_frames = frames;
			_framesLeft = frames;
		}

		public void Update()
		{
			if (_framesLeft > 0)
				_framesLeft--;
		}

		public void Draw(SpriteBatch spriteBatch)
		{
			if (_framesLeft > 0)
				spriteBatch.Draw(Control.Pixel, spriteBatch.GraphicsDevice.Viewport.Bounds, new Color(0f, 0f, 0f, (float)_framesLeft / _frames));
		}
	}
}
