namespace MiniGames.DDHole
{
    /// <summary>
    /// Physics layers. Player lies among the hole layers 9 to 15 that SetPhysic frees from buildings
    /// and the boundary.
    /// </summary>
    public enum Layer
    {
        Player = 9,
        Building = 16,
        Boundary = 17,
    }
}
