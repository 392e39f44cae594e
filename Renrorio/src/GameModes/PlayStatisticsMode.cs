using Microsoft.Xna.Framework;
using Renrorio.Controls;
using Renrorio.Graphics;
using Renrorio.MapData;
using Renrorio.TileData;

namespace Renrorio.GameModes
{
	/// <summary>
	/// Shows the play statistics and saves what they unlock; a key goes back to the title.
	/// </summary>
	abstract class PlayStatisticsMode : Control
	{
		protected Vector2 textTopLeft = new Vector2(0, 24);
		protected Vector2 singleLine = new Vector2(0, 16);
		protected Tile archerTile;
		protected Tile tankTile;
		protected Tile bomberTile;
		protected Fader _fader = new Fader();

		protected abstract void CheckAndSaveUnlockables();

		public override void Focus()
		{
			// The creature data is set after the scenes are initialized, so the tiles are made
			// here. They stand on the lines of the summon counts.
			archerTile = CreateCreatureTile(CreatureTypes.Archer, 9);
			tankTile = CreateCreatureTile(CreatureTypes.Tank, 10);
			bomberTile = CreateCreatureTile(CreatureTypes.Bomber, 11);
			_fader.FadeIn(30);
			CheckAndSaveUnlockables();
		}

		Tile CreateCreatureTile(CreatureTypes creatureType, int line)
		{
			AnimationDefinition facing = SoulcasterGame.SpiritWorld.GetStats(creatureType).FacingTileDef;
			var tile = new Tile(facing.TileSheet, facing.TileStart);
			tile.Position = textTopLeft + singleLine * line + new Vector2(8, 0);
			return tile;
		}

		public override void Update()
		{
			_fader.Update();
			if (Input.AnyPressed)
				SceneManager.SwitchTo(Scenes.TitleMenu);
		}
	}
}
