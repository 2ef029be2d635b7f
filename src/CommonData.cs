namespace MiniGames.DDHole
{
    /// <summary>
    /// The game's shared state, read and set by the menu and the round; the values are a first run's.
    /// </summary>
    public static class CommonData
    {
        public static bool GameStart;
        public static bool IsGameOver;
        public static int CurAnimalId = 1;
        public static int CurMaxSkinId = 1;
        public static int CurUseSkinId = 1;
        public static int CurMapLevel = 0;
    }
}
