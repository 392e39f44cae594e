using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Renrorio
{
	/// <summary>
	/// Shows the text of the exception that ended the game.
	/// </summary>
	class CrashDebugGame : Game
	{
		readonly Exception _exception;
		SpriteBatch _spriteBatch;
		SpriteFont _font;

		public CrashDebugGame(Exception exception)
		{
			_exception = exception;
			// MonoGame deletes the failed game's GL context in this game's run loop, after that
			// game's window is gone, which crashes the process; the context is left to the end of
			// the process instead.
			var pendingContexts = (List<IntPtr>)typeof(GraphicsDevice)
				.GetField("_disposeContexts", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			pendingContexts.Clear();
			new GraphicsDeviceManager(this);
			Content.RootDirectory = "Content";
		}

		protected override void LoadContent()
		{
			_spriteBatch = new SpriteBatch(GraphicsDevice);
			_font = Content.Load<SpriteFont>("MainFont");
		}

		protected override void Draw(GameTime gameTime)
		{
			GraphicsDevice.Clear(Color.DarkBlue);
			_spriteBatch.Begin();
			_spriteBatch.DrawString(_font, _exception.ToString(), new Vector2(8, 8), Color.White);
			_spriteBatch.End();
			base.Draw(gameTime);
		}
	}
}
