using System.Collections.Generic;
using Renrorio.Graphics;
using Renrorio.Menus;

namespace Renrorio
{
	enum Scenes
	{
		TitleMenu,
		Credits,
		PlayStatistics
	}

	/// <summary>
	/// Holds a screen for each scene and hands updates and draws to the current one.
	/// </summary>
	static class SceneManager
	{
		static readonly Dictionary<Scenes, Control> _sceneTable = new Dictionary<Scenes, Control>();

		public static Control CurrentScene { get; private set; }

		public static TitleMenu TitleMenu
		{
			get { return (TitleMenu)_sceneTable[Scenes.TitleMenu]; }
		}

		/// <summary>
		/// Initializes the screen and stores it for the scene, replacing any earlier one.
		/// </summary>
		public static void SetSceneTableEntry(Scenes scene, Control control)
		{
			control.Initialize();
			_sceneTable[scene] = control;
		}

		public static void SwitchTo(Scenes scene)
		{
			CurrentScene = _sceneTable[scene];
			CurrentScene.Focus();
		}

		public static void Update()
		{
			if (CurrentScene != null)
				CurrentScene.Update();
		}

		public static void Draw()
		{
			if (CurrentScene != null)
				CurrentScene.Draw();
		}
	}
}
