/*
 * Runs the game once for the whole test class and checks the title screen, main menu, unlock
 * saving, statistics loading, credits and creature data against it. Each test gets a fresh storage
 * folder and reloads unlockables from it, so it starts with nothing unlocked. Press drives menus
 * and scenes by feeding keyboard states to Input around one update call. Much of the state is
 * static, and FinishRun sets the run mode flags back after use.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework.Input;
using Renrorio;
using Renrorio.Actors.Creatures;
using Renrorio.Controls;
using Renrorio.GameModes;
using Renrorio.Items;
using Renrorio.MapData;
using Renrorio.Menus;
using Xunit;

// The game runs once for all tests (under a display, with ALSOFT_DRIVERS=null where there is no
// sound card); its first frame initializes it as Program.Main would.
public sealed class StartedGame : IDisposable
{
    /// <summary>
    /// xUnit builds one of these for GameTests through IClassFixture and disposes it after the
    /// class's last test.
    /// </summary>
    readonly SoulcasterTwo _game = new SoulcasterTwo();

    public StartedGame()
    {
        _game.RunOneFrame();
    }

    public void Dispose()
    {
        _game.Dispose();
    }
}

public class GameTests : IClassFixture<StartedGame>
{
    public GameTests(StartedGame game)
    {
        // Saved data goes to a folder of the test's own.
        SoulcasterGame.StorageContainerName = Path.Combine(Path.GetTempPath(), "renrorio-" + Guid.NewGuid().ToString("N"));
        // Unlockables are reloaded from that folder, so earlier tests' unlocks do not carry over.
        User.UnlockableData = UnlockableData.Load();
    }

    /// <summary>
    /// Holds the key down for one update call; the game pad stays in its default state.
    /// </summary>
    static void Press(Keys key, Action update)
    {
        Input.Update(new KeyboardState(key), default(GamePadState));
        update();
        // Released and settled, so the key counts as pressed no more.
        Input.Update(new KeyboardState(), default(GamePadState));
        Input.Update(new KeyboardState(), default(GamePadState));
    }

    [Fact]
    public void TitleLogoHoldsUntilAStartKeySelectsTheController()
    {
        var animator = new TitleAnimator();
        animator.Initialize();
        User.Instance.MustSelectController = true;
        animator.Focus();
        // With a controller still to select, a thousand updates must not start the fade.
        for (int i = 0; i < 1000; i++)
            animator.Update();
        Assert.False(animator.FadingToTransparent);

        SceneManager.SwitchTo(Scenes.TitleMenu);
        // Enter on the title menu selects the controller and clears MustSelectController.
        Press(Keys.Enter, SceneManager.Update);
        Assert.False(User.Instance.MustSelectController);
        // The next update starts the fade, and it is still fading 200 updates later.
        animator.Update();
        Assert.True(animator.FadingToTransparent);
        for (int i = 0; i < 200; i++)
            animator.Update();
        Assert.True(animator.FadingToTransparent);
    }

    [Fact]
    public void MainMenuListsWhatIsUnlockedAndOpensIt()
    {
        // With nothing unlocked the menu has only Quit; each unlock adds its entry above it, with
        // statistics first.
        Assert.Equal(new[] { "Quit" }, SceneManager.TitleMenu.BuildMainMenu().Entries);
        User.UnlockableData.Unlock(Unlockables.TitlesCredits);
        Assert.Equal(new[] { "Credits", "Quit" }, SceneManager.TitleMenu.BuildMainMenu().Entries);
        User.UnlockableData.Unlock(Unlockables.TitlesPlayStatistics);
        Menu menu = SceneManager.TitleMenu.BuildMainMenu();
        Assert.Equal(new[] { "Play Statistics", "Credits", "Quit" }, menu.Entries);

        SceneManager.SwitchTo(Scenes.TitleMenu);
        // Down moves from Play Statistics to Credits, and Enter opens the credits scene.
        Press(Keys.Down, menu.Update);
        Press(Keys.Enter, menu.Update);
        Assert.IsType<SoulcasterTwoCredits>(SceneManager.CurrentScene);
    }

    [Fact]
    public void UnlockablesAreSavedAndLoadedBack()
    {
        Assert.False(User.UnlockableData.IsUnlocked(Unlockables.TitlesCredits));
        User.UnlockableData.Unlock(Unlockables.TitlesCredits);
        User.UnlockableData.Save();
        UnlockableData loaded = UnlockableData.Load();
        Assert.True(loaded.IsUnlocked(Unlockables.TitlesCredits));
        Assert.False(loaded.IsUnlocked(Unlockables.TitlesPlayStatistics));
    }

    static UnlockableData FinishRun(bool hardMode, Unlockables mode)
    {
        // Switching to the play statistics scene saves the run's unlocks. Starting from an empty
        // set and reading the save back shows exactly what one run unlocks.
        User.UnlockableData = new UnlockableData();
        ActionMode.IsHardMode = hardMode;
        ActionMode.Instance.CurrentUnlockedMode = mode;
        SceneManager.SwitchTo(Scenes.PlayStatistics);
        // These are set back so later tests play as a normal run with no unlocked mode.
        ActionMode.IsHardMode = false;
        ActionMode.Instance.CurrentUnlockedMode = Unlockables.None;
        return UnlockableData.Load();
    }

    static void AssertModesUnlocked(UnlockableData saved, params Unlockables[] modes)
    {
        Assert.True(saved.IsUnlocked(Unlockables.TitlesPlayStatistics) && saved.IsUnlocked(Unlockables.TitlesCredits));
        // Steps through every mode value from ModePearlsOut to ModeOverwhelm and expects each one
        // to be unlocked only when it is in modes.
        for (Unlockables mode = Unlockables.ModePearlsOut; mode <= Unlockables.ModeOverwhelm; mode++)
            Assert.Equal(Array.IndexOf(modes, mode) >= 0, saved.IsUnlocked(mode));
    }

    [Fact]
    public void PlayStatisticsSaveWhatTheRunUnlocks()
    {
        // A normal run unlocks no mode, a hard run unlocks three, a Hardcore run the next three,
        // and a Collateral run unlocks Overwhelm.
        AssertModesUnlocked(FinishRun(false, Unlockables.None));
        AssertModesUnlocked(FinishRun(true, Unlockables.None), Unlockables.ModePearlsOut, Unlockables.ModeHardcore, Unlockables.ModePolyamory);
        AssertModesUnlocked(FinishRun(false, Unlockables.ModeHardcore), Unlockables.ModePerishable, Unlockables.ModeRiverRunsThrough, Unlockables.ModeCollateral);
        AssertModesUnlocked(FinishRun(false, Unlockables.ModeCollateral), Unlockables.ModeOverwhelm);
    }

    [Fact]
    public void StatisticsAreReadFromTheSave()
    {
        // A fresh test's folder may not exist yet.
        Directory.CreateDirectory(User.StorageFolder);
        File.WriteAllLines(Path.Combine(User.StorageFolder, "Statistics.txt"),
            new[] { "TotalTime=1.02:03:04", "TotalDeathCount=3", "Archer=12" });
        Statistics.Load();
        // 1.02:03:04 is one day and 2 hours, so it shows as 26 hours.
        Assert.Equal("26:03:04", Statistics.TotalTimeString);
        Assert.Equal(3, Statistics.TotalDeathCount);
        Assert.Equal(12, Statistics.TotalSummonCountsFor(CreatureTypes.Archer));
    }

    [Fact]
    public void CreditsEndOnceTheLastLineHasScrolledOff()
    {
        SceneManager.SwitchTo(Scenes.Credits);
        // The list starts 16 lines down and takes 83 lines with the blank after each credit:
        // 99 lines of 16 pixels at half a pixel an update.
        for (int i = 1; i < 3168; i++)
            SceneManager.Update();
        // After 3167 updates the credits are still running; update 3168, which is 99 × 16 × 2,
        // returns to the title menu.
        Assert.IsType<SoulcasterTwoCredits>(SceneManager.CurrentScene);
        SceneManager.Update();
        Assert.IsType<SoulcasterTwoTitleMenu>(SceneManager.CurrentScene);

        SceneManager.SwitchTo(Scenes.Credits);
        // Escape leaves the credits at once.
        Press(Keys.Escape, SceneManager.Update);
        Assert.IsType<SoulcasterTwoTitleMenu>(SceneManager.CurrentScene);
    }

    [Fact]
    public void SpiritWorldGivesFreshStatsOfEachCreature()
    {
        CreatureStats aeox = SoulcasterGame.SpiritWorld.GetStats(CreatureTypes.Aeox);
        Assert.Equal("Aeox", aeox.Name);
        Weapon spear = aeox.WeaponList[1];
        Assert.Equal(new object[] { "Glaive of Naomh", 310, 18, false }, new object[] { spear.Name, spear.Price, spear.Damage, spear.Piercing });
        Assert.True(aeox.WeaponList[5].Piercing);
        Assert.Equal(new[] { 50, 64, 78, 92, 106 }, aeox.UpgradeMaxHealthList.ConvertAll(u => u.Value));
        // The base tier costs 1 and has no name, as the nameless Upgrade constructors give.
        Assert.Equal(new[] { 1, 350, 1200, 2800, 5000 }, aeox.UpgradeMaxHealthList.ConvertAll(u => u.Price));
        Assert.Null(aeox.UpgradeMaxHealthList[0].Name);

        Weapon arrow = SoulcasterGame.SpiritWorld.GetStats(CreatureTypes.Archer).WeaponList[1];
        Assert.Equal(new object[] { 20, 450 }, new object[] { arrow.Damage, arrow.Price });
        Weapon bomb = SoulcasterGame.SpiritWorld.GetStats(CreatureTypes.Bomber).WeaponList[2];
        Assert.Equal(new object[] { 1300, 17 }, new object[] { bomb.Price, bomb.Damage });

        CreatureStats rat = SoulcasterGame.SpiritWorld.GetStats(CreatureTypes.Rat);
        Assert.Equal(new object[] { Factions.Monster, 17, 42, 5 }, new object[] { rat.Faction, rat.MaxHealth, rat.AttackDelay, rat.WeaponList[0].Damage });
        // Only MeleeWeapon passes an animation to Weapon; the rat's first weapon has one on the
        // Effects sheet.
        Assert.Equal(TileSheets.Effects, rat.WeaponList[0].Animation.TileSheet);
        // Each GetStats call builds a new object, so changing one creature's stats cannot affect
        // another's.
        Assert.NotSame(rat, SoulcasterGame.SpiritWorld.GetStats(CreatureTypes.Rat));
        // None gives null rather than throwing.
        Assert.Null(SoulcasterGame.SpiritWorld.GetStats(CreatureTypes.None));
    }
}
