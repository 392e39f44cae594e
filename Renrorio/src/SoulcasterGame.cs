using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Renrorio.Controls;
using Renrorio.Graphics;
using Renrorio.World;

namespace Renrorio
{
	/// <summary>
	/// The base of a game. A subclass assigns the settings below before base.Initialize and its
	/// scene table entries after it; the title scene is focused once the game begins to run.
	/// </summary>
	abstract class SoulcasterGame : Game
	{
		public static int ScreenWidthInTiles;
		public static int ScreenHeightInTiles;
		public static string StorageContainerName;
		public static string ContentProjectName;
		public static bool CanPlayAsMerchant;
		public static int StartingLevelSpecialModes;
		public static int MaxWeaponLevel;
		public static string ContentEditorSaveDirectory;
		/// <summary>
		/// Names thanked in the credits of every game; none are known.
		/// </summary>
		public static string[] CreditsSharedPCVersion = new string[0];
		public static ContentManager ContentManager;
		public static SpriteFont MainFont;
		public static SpiritWorld SpiritWorld;
		public static SoulcasterGame Instance;

		readonly GraphicsDeviceManager _graphics;

		protected SoulcasterGame()
		{
			Instance = this;
			_graphics = new GraphicsDeviceManager(this);
			Content.RootDirectory = "Content";
		}

		protected override void Initialize()
		{
			// Tiles are 16 pixels square.
			_graphics.PreferredBackBufferWidth = ScreenWidthInTiles * 16;
			_graphics.PreferredBackBufferHeight = ScreenHeightInTiles * 16;
			_graphics.ApplyChanges();
			ContentManager = Content;
			Control.SpriteBatch = new SpriteBatch(GraphicsDevice);
			MainFont = Content.Load<SpriteFont>("MainFont");
			User.UnlockableData = UnlockableData.Load();
			Statistics.Load();
			LoadAssets();
			base.Initialize();
		}

		protected virtual void LoadAssets()
		{
			TileFactory.LoadTileSheets();
		}

		protected override void BeginRun()
		{
			SceneManager.SwitchTo(Scenes.TitleMenu);
		}

		protected override void Update(GameTime gameTime)
		{
			Input.Update(Keyboard.GetState(), GamePad.GetState(PlayerIndex.One));
			SceneManager.Update();
			IsMouseVisible = !Menus.MouseCursor.Instance.Hidden;
			base.Update(gameTime);
		}

		protected override void Draw(GameTime gameTime)
		{
			Control.SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied, SamplerState.PointClamp, null, null);
			SceneManager.Draw();
			Control.SpriteBatch.End();
			base.Draw(gameTime);
		}
	}
}
