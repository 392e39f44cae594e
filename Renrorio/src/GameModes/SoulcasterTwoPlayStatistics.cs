/*
 * Shows the end-of-game statistics screen, with a character portrait on the right and a column of
 * figures on the left, and records what finishing the game unlocks. CheckAndSaveUnlockables grants
 * rewards in tiers keyed to the difficulty and the mode just played, then saves them. Draw walks a
 * text cursor down the screen one row at a time from textTopLeft, reading totals from Statistics
 * and the mode name from ActionMode.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using Renrorio;
using Renrorio.MapData;

namespace Renrorio.GameModes
{
    class SoulcasterTwoPlayStatistics : PlayStatisticsMode
    {
        Texture2D ShaeduPortrait;

        public override void Initialize()
        {
            ShaeduPortrait = SoulcasterGame.ContentManager.Load<Texture2D>(@"shaedu_anime_reduced");
            base.Initialize();
        }
        
        protected override void CheckAndSaveUnlockables()
        {
            // Both title-menu entries are unlocked on every completion, whatever the mode.
            User.UnlockableData.Unlock(Unlockables.TitlesPlayStatistics);
            User.UnlockableData.Unlock(Unlockables.TitlesCredits);
            // Completing hard mode opens the first tier of three modes.
            if (ActionMode.IsHardMode)
            {
                User.UnlockableData.Unlock(Unlockables.ModePearlsOut);
                User.UnlockableData.Unlock(Unlockables.ModeHardcore);
                User.UnlockableData.Unlock(Unlockables.ModePolyamory);
            }
            // Finishing while playing any first-tier mode opens the second tier of three, and
            // finishing any second-tier mode opens the last mode below, so each tier is reached by
            // completing a mode of the tier before it.
            if (ActionMode.Instance.CurrentUnlockedMode == Unlockables.ModePearlsOut ||
                ActionMode.Instance.CurrentUnlockedMode == Unlockables.ModeHardcore ||
                ActionMode.Instance.CurrentUnlockedMode == Unlockables.ModePolyamory)
            {
                User.UnlockableData.Unlock(Unlockables.ModePerishable);
                User.UnlockableData.Unlock(Unlockables.ModeRiverRunsThrough);
                User.UnlockableData.Unlock(Unlockables.ModeCollateral);
            }
            if (ActionMode.Instance.CurrentUnlockedMode == Unlockables.ModeCollateral ||
                ActionMode.Instance.CurrentUnlockedMode == Unlockables.ModeRiverRunsThrough ||
                ActionMode.Instance.CurrentUnlockedMode == Unlockables.ModePerishable)
            {
                User.UnlockableData.Unlock(Unlockables.ModeOverwhelm);
            }
            // Saved once, after every unlock for this run has been applied.
            User.UnlockableData.Save();
        }

        public override void Draw()
        {
            SpriteBatch.GraphicsDevice.Clear(Color.Black);

            SpriteBatch.Draw(ShaeduPortrait, new Vector2(161, 0), Color.White);

            // textCursor starts at textTopLeft and moves down by singleLine per row; two steps in
            // a row leave a blank line.
            Vector2 textCursor = textTopLeft;
            SpriteBatch.DrawString(SoulcasterGame.MainFont, "  Total Time:", textCursor, Color.Gray);
            textCursor += singleLine;
            SpriteBatch.DrawString(SoulcasterGame.MainFont, "    " + Statistics.TotalTimeString, textCursor, Color.White);

            textCursor += singleLine;
            textCursor += singleLine;
            string modeString = ActionMode.GetGameModeName(ActionMode.Instance.CurrentUnlockedMode);
            // The mode name uses a fixed x of 32 and only the cursor's y, so it does not take the
            // cursor's x offset like the other rows.
            SpriteBatch.DrawString(SoulcasterGame.MainFont, modeString, new Vector2(32, textCursor.Y), Color.White);
            textCursor += singleLine;

            textCursor += singleLine;
            // Only a count of exactly 1 gets the singular, so 0 reads "0 times".
            SpriteBatch.DrawString(SoulcasterGame.MainFont, " Died: " + Statistics.TotalDeathCount + (Statistics.TotalDeathCount == 1 ? " time" : " times"), textCursor, Color.Red);

            textCursor += singleLine;
            textCursor += singleLine;
            SpriteBatch.DrawString(SoulcasterGame.MainFont, " Summon Count:", textCursor, Color.Gray);
            textCursor += singleLine;

            textCursor += singleLine;
            // Each creature row draws that creature's tile icon, then writes its summon total from
            // Statistics at the current cursor row.
            archerTile.Draw();
            SpriteBatch.DrawString(SoulcasterGame.MainFont, "      x " + Statistics.TotalSummonCountsFor(CreatureTypes.Archer).ToString(), textCursor, Color.White);
            textCursor += singleLine;

            tankTile.Draw();
            SpriteBatch.DrawString(SoulcasterGame.MainFont, "      x " + Statistics.TotalSummonCountsFor(CreatureTypes.Tank).ToString(), textCursor, Color.White);
            textCursor += singleLine;

            bomberTile.Draw();
            SpriteBatch.DrawString(SoulcasterGame.MainFont, "      x " + Statistics.TotalSummonCountsFor(CreatureTypes.Bomber).ToString(), textCursor, Color.White);
            textCursor += singleLine;

            textCursor += singleLine;

            // The fader is drawn before base.Draw, so anything the base mode draws appears over
            // the fade.
            _fader.Draw(SpriteBatch);
            base.Draw();
        }
    }
}
