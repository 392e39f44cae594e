using System.Linq;
using Microsoft.Xna.Framework.Input;

namespace Renrorio.Controls
{
	/// <summary>
	/// Keys and buttons as they stand this update and the last, so a press counts once.
	/// </summary>
	static class Input
	{
		static KeyboardState _keyboard, _lastKeyboard;
		static GamePadState _gamePad, _lastGamePad;

		public static void Update(KeyboardState keyboard, GamePadState gamePad)
		{
			_lastKeyboard = _keyboard;
			_keyboard = keyboard;
			_lastGamePad = _gamePad;
			_gamePad = gamePad;
		}

		public static bool Pressed(Keys key)
		{
			return _keyboard.IsKeyDown(key) && !_lastKeyboard.IsKeyDown(key);
		}

		public static bool Pressed(Buttons button)
		{
			return _gamePad.IsButtonDown(button) && !_lastGamePad.IsButtonDown(button);
		}

		/// <summary>
		/// Enter or Space, or the pad's Start or A: the keys that start and choose.
		/// </summary>
		public static bool StartPressed
		{
			get { return Pressed(Keys.Enter) || Pressed(Keys.Space) || Pressed(Buttons.Start) || Pressed(Buttons.A); }
		}

		public static bool AnyPressed
		{
			get { return _keyboard.GetPressedKeys().Any(key => !_lastKeyboard.IsKeyDown(key)) || StartPressed || Pressed(Buttons.B); }
		}
	}
}
