using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Renrorio.Controls;
using Renrorio.Graphics;
using Renrorio.MapData;

namespace Renrorio.Menus
{
	/// <summary>
	/// Entries chosen with the up and down keys and a start key.
	/// </summary>
	class Menu
	{
		public readonly List<string> Entries = new List<string>();
		readonly List<Action> _actions = new List<Action>();
		public int Selected;

		public void Add(string entry, Action action)
		{
			Entries.Add(entry);
			_actions.Add(action);
		}

		public void Update()
		{
			if (Input.Pressed(Keys.Down) || Input.Pressed(Buttons.DPadDown))
				Selected = (Selected + 1) % Entries.Count;
			if (Input.Pressed(Keys.Up) || Input.Pressed(Buttons.DPadUp))
				Selected = (Selected + Entries.Count - 1) % Entries.Count;
			if (Input.StartPressed)
				_actions[Selected]();
		}

		public void Draw(SpriteBatch spriteBatch, Rectangle bounds)
		{
			for (int i = 0; i < Entries.Count; i++)
				spriteBatch.DrawString(SoulcasterGame.MainFont, (i == Selected ? "> " : "  ") + Entries[i],
					new Vector2(bounds.X + 8, bounds.Y + 8 + i * 16), i == Selected ? Color.White : Color.Gray);
		}
	}

	/// <summary>
	/// The title screen: the subclass's animator behind the main menu, which it shows in Window.
	/// </summary>
	class TitleMenu : Control
	{
		protected Control _animator;
		protected Menu _mainMenu;
		Menu _currentMenu;
		public Window Window;
		/// <summary>
		/// Played each time the title is focused.
		/// </summary>
		public Songs Song;

		public override void Initialize()
		{
			Window = new Window();
		}

		public override void Focus()
		{
			_animator.Focus();
			_mainMenu = BuildMainMenu();
			_currentMenu = null;
			SoundPlayer.PlayMusic(Song);
		}

		/// <summary>
		/// Play Statistics and Credits once the saved data has them unlocked, and Quit.
		/// </summary>
		public Menu BuildMainMenu()
		{
			var menu = new Menu();
			if (User.UnlockableData.IsUnlocked(Unlockables.TitlesPlayStatistics))
				menu.Add("Play Statistics", () => SceneManager.SwitchTo(Scenes.PlayStatistics));
			if (User.UnlockableData.IsUnlocked(Unlockables.TitlesCredits))
				menu.Add("Credits", () => SceneManager.SwitchTo(Scenes.Credits));
			menu.Add("Quit", () => SoulcasterGame.Instance.Exit());
			return menu;
		}

		protected void SetCurrentMenu(Menu menu)
		{
			_currentMenu = menu;
		}

		public override void Update()
		{
			if (User.Instance.MustSelectController && Input.StartPressed)
				User.Instance.MustSelectController = false;
			else if (_currentMenu != null)
				_currentMenu.Update();
			_animator.Update();
		}

		public override void Draw()
		{
			_animator.Draw();
			if (_currentMenu != null)
			{
				Window.Draw(SpriteBatch);
				_currentMenu.Draw(SpriteBatch, Window.Bounds);
			}
		}
	}
}
