using System.Collections.Generic;
using Renrorio.Controls;
using Renrorio.Graphics;

namespace Renrorio.GameModes
{
	/// <summary>
	/// Scrolls the game's credits up from below the screen, then goes back to the title; a key
	/// goes back at once.
	/// </summary>
	abstract class CreditsMode : Control
	{
		const float ScrollSpeed = 0.5f;

		protected List<GameCredit> _credits;
		/// <summary>
		/// Where each credit starts, in 16-pixel lines from the top of the screen before scrolling.
		/// </summary>
		protected List<int> _creditStartPositions;
		/// <summary>
		/// Pixels scrolled so far, as a negative number.
		/// </summary>
		protected float _scroll;
		protected Fader _fader = new Fader();
		int _endLine;

		protected abstract List<GameCredit> BuildCreditsList();

		public override void Initialize()
		{
			_credits = BuildCreditsList();
			_creditStartPositions = new List<int>();
			// The first credit starts just below the screen, and a blank line follows each.
			int line = SoulcasterGame.ScreenHeightInTiles;
			foreach (var credit in _credits)
			{
				_creditStartPositions.Add(line);
				line += credit.LineCount + 1;
			}
			_endLine = line;
		}

		public override void Focus()
		{
			_scroll = 0;
			_fader.FadeIn(30);
		}

		/// <summary>
		/// True once the last credit has left the top of the screen.
		/// </summary>
		public bool Finished
		{
			get { return _scroll + _endLine * 16 <= 0; }
		}

		public override void Update()
		{
			_fader.Update();
			_scroll -= ScrollSpeed;
			if (Finished || Input.AnyPressed)
				SceneManager.SwitchTo(Scenes.TitleMenu);
		}
	}
}
