/*
 * Runs the end credits, drawing four artwork layers around scrolling credit text. The inherited
 * credits mode supplies _scroll, the credit list built by BuildCreditsList, each credit's start
 * row and a fader. The positions of the two moving layers and the backdrop's opacity all derive
 * from the same _scroll value, so the scenery moves and fades in step with the text. Draw
 * interleaves artwork and text so that one skeleton layer sits behind the credits and another
 * passes in front of them.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using Renrorio.GameModes;
using Renrorio.Graphics;
using Renrorio.MapData;
using Renrorio.TileData;

namespace Renrorio.GameModes
{
    class SoulcasterTwoCredits : CreditsMode
    {
        Texture2D _layer_backdrop;
        Texture2D _layer_skellies;
        Texture2D _layer_aeox;
        Texture2D _layer_skellies_left;

        public override void Initialize()
        {
            _layer_aeox = SoulcasterGame.ContentManager.Load<Texture2D>(@"Credits\credits_aeox");
            _layer_skellies = SoulcasterGame.ContentManager.Load<Texture2D>(@"Credits\credits_skellies");
            _layer_backdrop = SoulcasterGame.ContentManager.Load<Texture2D>(@"Credits\credits_backdrop");
            _layer_skellies_left = SoulcasterGame.ContentManager.Load<Texture2D>(@"Credits\credits_skellies_left");
            
            base.Initialize();
        }

        public override void Focus()
        {
            base.Focus();
            // Music starts after the base focus handling, each time this mode gains focus.
            SoundPlayer.PlayMusic(Songs.Boss);
        }

        protected override List<GameCredit> BuildCreditsList()
        {
            // Each entry pairs one or more heading lines with one or more name lines; an entry's
            // index here is the index Draw uses for it in both _credits and _creditStartPositions.
            List<GameCredit> credits = new List<GameCredit>();

            credits.Add(new GameCredit(new string[] { "Design, Programming,", "Graphics and Sound" }, new string[] { "Alden Pryce" }));
            credits.Add(new GameCredit(new string[] { "Box Artwork", "Character Concepts" }, new string[] { "Marcus Tellan" }));
            credits.Add(new GameCredit(new string[] { "General Counsel", "Chief Design Advisor" }, new string[] { "Owen Halloway" }));
            credits.Add(new GameCredit(new string[] { "Music Composition Advisor" }, new string[] { "Peter Danforth" }));
            credits.Add(new GameCredit(new string[] { "Design Advice", "Testing Party Host" }, new string[] { "Colin Ashby" }));
            credits.Add(new GameCredit(new string[] { "\"The Merchant Returns\"", "Guitars by" }, new string[] { "Derek Pryce" }));
            credits.Add(new GameCredit(new string[] { "\"Storybook\"", "Guitar Melody by" }, new string[] { "Tom Whitlock" }));
            credits.Add(new GameCredit(new string[] { "\"Soulcaster\"", "8-bit remix by" }, new string[] { "Ralph Ondine" }));
            credits.Add(new GameCredit(new string[] { "Music Post Production" }, new string[] { "Buzzsaw" }));
            credits.Add(new GameCredit(new string[] { "Shaedu Bonus Portrait" }, new string[] { "Irene Vasko" }));
            credits.Add(new GameCredit(new string[] { "Testing Team", "ALPHA" }, 
                new string[] { "Noah Carver", "Lydia Merrow", "Evan Pike",  "Sam Dorne", "Milo Renner", "Hazel Quinby", "Victor Stroud", "Tessa Bramble", "Ruth Calder", "Felix Marlow", "Grant Ellery", "Simon Westcott", "Clara Finch"}));
            credits.Add(new GameCredit(new string[] { "Testing Team", "BETA" },
                new string[] { "Henry Lowden", "Walter Brisk", "Oscar Vantre", "StaticHaze", "Leo Garnett", "wanderer42", "Bluebrook Studio", "WidgetSpin", "Dean Harlow", "Curtis Bane", "Jonas Vermeer", "Anton Keller", "Silas Thorne", "WyrmSplit", "B1G D0G" }));
            // The names for this entry come from a list shared on SoulcasterGame rather than an
            // inline array.
            credits.Add(new GameCredit(new string[] { "Playtesting and Special Thanks", "(PC Version)" }, SoulcasterGame.CreditsSharedPCVersion));
            // A single empty string gives this heading an empty name block.
            credits.Add(new GameCredit(new string[] { "Also For Edith" }, new string[] { "" }));
            credits.Add(new GameCredit(new string[] { "Copyright (C) 2010-2012", "TelraNix" }, new string[] { "Soundtrack and more", "at", "www.TelraNix.example" }));

            return credits;
        }

        /// <summary>
        /// Moves one pixel per unit of _scroll from a start of 180 and is clamped at the top edge:
        /// a _scroll of -100 gives y 80, while -200 gives -20, which is held at 0. The fraction is
        /// truncated so the layer lands on whole pixels.
        /// </summary>
        Vector2 SkelliesPosition
        {
            get
            {
                float y = 180 + _scroll;
                if (y > 0)
                {
                    return new Vector2(0, (int)y);
                }
                else
                {
                    return new Vector2(0, 0);
                }
            }
        }

        /// <summary>
        /// Moves at half the rate of _scroll from a start of 90, so this layer drifts more slowly
        /// than the skeletons: a _scroll of -100 gives y 40, and from -180 on it is held at 0.
        /// </summary>
        Vector2 AeoxPosition
        {
            get
            {
                float y = 90 + _scroll / 2;
                if (y > 0)
                {
                    return new Vector2(0, (int)y);
                }
                else
                {
                    return new Vector2(0, 0);
                }
            }
        }

        /// <summary>
        /// The backdrop's alpha rises linearly as _scroll falls: a _scroll of -300 gives 0, -350
        /// gives 0.5 and -400 gives 1, so the fade spans 100 units of scroll.
        /// </summary>
        Color BackgroundAlphaLevel
        {
            get
            {
                float alphaLevel = (-_scroll - 300) / 100;
                return new Color(1, 1, 1, alphaLevel);
            }
        }

        public override void Draw()
        {
            SpriteBatch.GraphicsDevice.Clear(Color.Black);

            // Layers are painted back to front: the distant figure, the left skeletons, then the
            // backdrop fading in over both.
            SpriteBatch.Draw(_layer_aeox, AeoxPosition, null, Color.White);
            SpriteBatch.Draw(_layer_skellies_left, SkelliesPosition, null, Color.White);
            SpriteBatch.Draw(_layer_backdrop, new Vector2(), null, BackgroundAlphaLevel);
            for (int i = 0; i < _credits.Count; i++)
            {
                // Each credit's top is its start row times 16 pixels, shifted by the truncated
                // scroll; a credit starting at row 3 with a _scroll of -20 is drawn at y 28.
                _credits[i].Draw(SpriteBatch, (int)_scroll + _creditStartPositions[i] * 16);
            }
            // Drawn after the text, so this skeleton layer passes in front of the credits, at the
            // same position as the left layer.
            SpriteBatch.Draw(_layer_skellies, SkelliesPosition, null, Color.White);
            // The fader is drawn last so a fade covers everything on screen.
            _fader.Draw(SpriteBatch);
        }
    }
}
