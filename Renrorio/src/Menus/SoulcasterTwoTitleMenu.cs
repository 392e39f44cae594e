/*
 * Plays the animated title logo and then hands over to the main menu. TitleAnimator steps through
 * TitleAnimationStages in declaration order, spending 90 updates on each and deriving the alpha of
 * three stacked logo textures from its countdown timer. It also draws a tiled background once the
 * "two" starts to appear. The menu checks the animator's FadingToTransparent flag on each of its
 * updates and, once it is set, hides the mouse cursor and switches to the main menu.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using Renrorio.Graphics;
using Renrorio.MapData;
using Renrorio.TileData;
using Renrorio.View;

namespace Renrorio.Menus
{
    class SoulcasterTwoTitleMenu : TitleMenu
    {
        public override void Initialize()
        {
            _animator = new TitleAnimator();
            _animator.Initialize();
            base.Initialize();

            Window.SetDimensions(8 * 12, 8 * 18, 5, 12, WindowBorderStyles.Basic);
        }

        public override void Update()
        {
            base.Update();
            TitleAnimator animator = _animator as TitleAnimator;
            // This check runs on every update, so once the flag is set the cursor is hidden and
            // the main menu reselected on each frame, not just once.
            if (animator.FadingToTransparent)
            {
                MouseCursor.Instance.Hidden = true;
                SetCurrentMenu(_mainMenu);
            }
        }
    }

    class TitleAnimator : Control
    {
        Fader _fader = new Fader();
        Texture2D _layer_sc2logo;
        Texture2D _layer_sc2logo_alpha;
        Texture2D _layer_sc2logo_withouttwo;

        /// <summary>
        /// Counts down the updates left in the current stage.
        /// </summary>
        int _titleAnimationTimer = 10;
        TitleAnimationStages _animationStage;
        float _titleOpaqueAlphaLevel;
        float _titleTransparentAlphaLevel;
        float _titleWithoutTwoAlphaLevel;

        BaseLayerBackgroundView _baseLayer;

        public override void Initialize()
        {
            base.Initialize();

            _layer_sc2logo_alpha = SoulcasterGame.ContentManager.Load<Texture2D>(@"TitleScreen\title_sc2logo_fullsize_alpha");
            _layer_sc2logo = SoulcasterGame.ContentManager.Load<Texture2D>(@"TitleScreen\title_sc2logo_fullsize");
            _layer_sc2logo_withouttwo = SoulcasterGame.ContentManager.Load<Texture2D>(@"TitleScreen\title_sc2logo_fullsize_withouttwo");

            TileFactory.CurrentTileSheet = TileSheets.SoulcasterTwo;
            _baseLayer = new BaseLayerBackgroundView(new TileIndex(12, 0), new Vector2(0, -.125f), false);
        }
        
        public override void Focus()
        {
            base.Focus();
            _fader.FadeIn(10);
            _animationStage = TitleAnimationStages.FadeFromBlack;
            // Starting the timer at 0 makes the next Update advance at once from FadeFromBlack to
            // WithoutTwo with 90 updates to run, so that stage takes no time and the fade from
            // black comes from _fader instead.
            _titleAnimationTimer = 0;
            _titleTransparentAlphaLevel = 0;
        }
        /// <summary>
        /// Declaration order matters: Update advances stages with ++ and FadingToTransparent
        /// compares with &gt;=.
        /// </summary>
        enum TitleAnimationStages
        {
            FadeFromBlack,
            WithoutTwo,
            TwoFadingIn,
            FadeToTransparent,
            Complete
        }

        public bool FadingToTransparent
        {
            get
            {
                // True in FadeToTransparent and Complete.
                return _animationStage >= TitleAnimationStages.FadeToTransparent;
            }
        }
        public override void Update()
        {
            base.Update();
            _fader.Update();

            _baseLayer.Update();

            // the timer manages how long each stage takes
            if (--_titleAnimationTimer <= 0 && _animationStage != TitleAnimationStages.Complete)
            {
                // The pre-decrement means a timer of 0 or 1 triggers on this update; Complete is
                // excluded, so the stage never runs past the end of the enum.
                _animationStage++;
                _titleAnimationTimer = 90;
            }

            // the fading levels are calculated based on the animation timer
            switch (_animationStage)
            {
                case TitleAnimationStages.WithoutTwo:
                    _titleWithoutTwoAlphaLevel = 1f;
                    break;
                case TitleAnimationStages.TwoFadingIn:
                    // With 90 updates per stage, the formula exceeds 1 for the first 30: a timer
                    // of 90 gives 1.5, 60 gives 1, 30 gives 0.5 and 1 gives 1/60, so the
                    // without-two layer holds and then fades over the last 60 updates to uncover
                    // the full logo beneath.
                    _titleWithoutTwoAlphaLevel = 1 - (60f - _titleAnimationTimer) / 60;
                    _titleOpaqueAlphaLevel = 1;
                    break;
                case TitleAnimationStages.FadeToTransparent:
                    // While a controller still has to be chosen, the stage drops back to
                    // TwoFadingIn with the timer at 0. The next Update advances straight back
                    // here, so the full logo holds and the stage reads TwoFadingIn at the end of
                    // each update until the choice is made.
                    if (!User.Instance.MustSelectController)
                    {
                        // The same 60-update fade as above, this time uncovering the transparent
                        // version drawn beneath.
                        _titleOpaqueAlphaLevel = 1 - (60f - _titleAnimationTimer) / 60;
                        _titleTransparentAlphaLevel = 1;
                    }
                    else
                    {
                        _animationStage = TitleAnimationStages.TwoFadingIn;
                        _titleAnimationTimer = 0;
                    }
                    break;
                case TitleAnimationStages.Complete:
                    // The levels are pinned at their final values; the stage stays here because
                    // the advance check excludes Complete.
                    _titleTransparentAlphaLevel = 1;
                    _titleOpaqueAlphaLevel = 0;
                    _titleWithoutTwoAlphaLevel = 0;
                    _titleAnimationTimer = 0;
                    break;
            }
        }
        public override void Draw()
        {
            SpriteBatch.GraphicsDevice.Clear(Color.Black);
            // The background appears only from TwoFadingIn on.
            if(_animationStage >= TitleAnimationStages.TwoFadingIn)
                _baseLayer.Draw(SpriteBatch, new Point());
            // Three logo versions are stacked, with the transparent one at the bottom and the
            // version without the "two" on top; each later stage fades a higher layer out to
            // reveal the one below.
            SpriteBatch.Draw(_layer_sc2logo_alpha, new Vector2(), null, new Color(1, 1, 1, _titleTransparentAlphaLevel));
            SpriteBatch.Draw(_layer_sc2logo, new Vector2(), null, new Color(1, 1, 1, _titleOpaqueAlphaLevel));
            SpriteBatch.Draw(_layer_sc2logo_withouttwo, new Vector2(), null, new Color(1, 1, 1, _titleWithoutTwoAlphaLevel));
            _fader.Draw(SpriteBatch);
        }
    }
}
