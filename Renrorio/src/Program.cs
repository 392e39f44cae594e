using System;

namespace Renrorio
{
#if WINDOWS || XBOX
    static class Program
    {
        static SoulcasterTwo game;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {
            try
            {
                using (game = new SoulcasterTwo())
                {
                    game.Run();
                }
            }
            catch (Exception ex)
            {
                using (CrashDebugGame crashGame = new CrashDebugGame(ex))
                {
                    crashGame.Run();
                }
            }
        }
    }
#endif
}
