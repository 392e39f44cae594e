/*
 * Shared enumerations for map data: collision kinds, creatures, gate groups, dialog, music,
 * sounds, tile sheets and editor modes. Several enums add None or MAX sentinels and alias names,
 * so names and numbers don't map one to one.
 */
namespace Renrorio.MapData
{
    /// <summary>
    /// Ordered slowest to fastest as 0 to 6; Normal is 3, the default for decorations.
    /// </summary>
    public enum AnimationSpeeds
    {
        VeryVerySlow,
        VerySlow,
        Slow,
        Normal,
        Fast,
        VeryFast,
        VeryVeryFast
    }

    /// <summary>
    /// Each gate variant sits 3 above its plain kind, so GateWall is 4 and Wall is 1; None is 9,
    /// leaving 6 to 8 unnamed.
    /// </summary>
    public enum CollisionTypes
    {
        Passable,
        Wall,
        Trench,
        GatePassable,
        GateWall,
        GateTrench,
        None = 9
    }

    /// <summary>
    /// Real creatures run from 0 (MainCharacter) to 20 (Merchant), so MAX is 21 and None (-1) falls
    /// outside that range.
    /// </summary>
    public enum CreatureTypes
    {
        MainCharacter, //start with 0 for the main character
        Archer,
        Tank,
        Bomber,
        Zombie,
        Reaper,
        Bat,
        Rat,
        BossRat,
        BossZombie,
        BossBat,
        BossReaper,
        ScaryReaper,
        ScaryZombie,
        ScaryRat,
        ScaryBat,
        ScorpionRat,
        MotherBat,
        SeekerZombie,
        MimicReaper,
        Merchant,

        MAX,
        None = -1,

        // The game's names for the same creatures.
        Summoner = MainCharacter,
        Shaedu = Archer,
        Aeox = Tank,
        Bloodfire = Bomber
    }

    /// <summary>
    /// Values 0 to 5 have the same names and numbers as TutorialToolTips.
    /// </summary>
    public enum DialogScripts
    {
        NONE,
        PressToSummonArcher,
        PressToSummonBomber,
        PressToSummonTank,
        PressToDispel,
        PressToUseScroll,
        IntroductionArcher,
        IntroductionTank,
        IntroductionBomber,
        HowToUseScroll,
        HowToUsePotion,
        DetailsArcher,
        DetailsTank,
        DetailsBomber,
        DetailsTraining,
        BomberCantThrowIntoPits,
        TheresAStoreHere,
        ExplainGoldZombies,
        ExplainReaperPhaseDodge,
        StoryBloodfireMission,
        TakeTheSewers,
        OnceAProsperous,
        TakeDefensive,
        StoryThroughTheCaverns,
        AlmostToFortress,
        ItsAnAmbush,
        HeadingToCatacombs,
        TheyHaveBlockedTheDoor,
        MazeToCrucibleStory,
        CrucibleItsATrap,
        RestoreChalice,
        ItsBeenRestored,
        GoodbyeArcher,
        GoodbyeBomber,
        GoodbyeTank
    }

    /// <summary>
    /// Cardinal directions are 0 to 3, diagonals 4 to 7 and None 8.
    /// </summary>
    public enum Directions
    {
        Up, Down, Left, Right, UpLeft, UpRight, DownLeft, DownRight, None
    }

    /// <summary>
    /// Both is 3, which equals Horizontal (1) and Vertical (2) combined bitwise.
    /// </summary>
    public enum Flips
    {
        None,
        Horizontal,
        Vertical,
        Both
    }

    public enum EditModes
    {
        TileMap,
        CollisionMap,
        Spawners,
        TriggersAndGates,
        SpecialPositions
    }

    public enum FloorBackgroundLayers
    {
        FloorLayer = 0, SkyLayer
    }

    /// <summary>
    /// None blocks neither layer; the other two name the layer that is blocked.
    /// </summary>
    public enum GateBlockingTypes
    {
        None, //no blocking
        BlockSkyLayer,
        BlockFloorLayer
    }

    /// <summary>
    /// Colors are 1 to 8 and inverted colors 101 to 108, each 100 above its color, e.g. Red 2 and
    /// InvertedRed 102; the default 0 is unnamed.
    /// </summary>
    public enum GateGroups
    {
        Blue = 1,
        Red,
        Green,
        Yellow,
        Orange,
        Gray,
        Violet, //purple
        Olive, //dark yellow
        InvertedBlue = 101,
        InvertedRed,
        InvertedGreen,
        InvertedYellow,
        InvertedOrange,
        InvertedGray,
        InvertedViolet,
        InvertedOlive,

        /// <summary>
        /// Follows InvertedOlive, so it is 109, not a count of groups.
        /// </summary>
        MAX,
        None = 999
    }

    public enum Portraits
    {
        None,
        Merchant,
        Archer,
        Tank,
        Bomber,
        Zombie,
        Shadowcaster
    }

    public enum ScriptSoundEffects
    {
        None,
        StoneGateOpen,
        Secret,
        Trap,
        Mechanical,
        Splash
    }

    /// <summary>
    /// NONE is 0 and Silence (15) is a separate, real entry.
    /// </summary>
    public enum Songs
    {
        NONE,
        Soulcaster2,
        DeathEmerges,
        Untouched,
        Storybook,
        DeepFire,
        BWV827,
        Alliance,
        Merchant2,
        Fearless,
        SurasshuEightBit,
        SoulcasterTheme,
        DungeonBgm,
        RuinsBgm,
        LoopTest,
        Silence,
        WindAmbience,
        StreamAmbience,
        Remembrance,
        Merchant,
        Glade,
        Quest,
        Logo,
        Awakening,

        // The game's names for the same songs, after the asset each is loaded from.
        TitleLoop = Soulcaster2,
        GameOver = Storybook,
        Loss = DeathEmerges,
        Victory = Untouched,
        Boss = DeepFire,
        FullWingMsx = Alliance,
        /// <summary>
        /// Maps to Merchant2 (8), not Merchant (19).
        /// </summary>
        SoulcasterTwoMerchant = Merchant2
    }

    /// <summary>
    /// MAX is 14, the number of sheets listed before it.
    /// </summary>
    public enum TileSheets
    {
        Misc,
        Items,
        Creatures,
        Creatures2,
        MajesticRuins,
        ForestRuins,
        ForgottenHills,
        CursedWoods,
        ObsidianPit,
        StoneGarden,
        Player,
        Monsters,
        Effects,
        SoulcasterTwo,
        MAX
    }

    public enum TutorialToolTips
    {
        None, PressToSummonArcher, PressToSummonBomber, PressToSummonTank,
        PressToDispel, PressToUseScroll
    }

    public enum VisibleItemTypes
    {
        Gold,
        WizardScroll,
        SummonEmblem,
        HealthPotion,
        SoulOrb
    }
}
