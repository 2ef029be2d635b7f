namespace MiniGames.DDHole
{
    public class Player : BaseRole
    {
        /// <summary>
        /// RoleTrigger copies this layer to the buildings the player claims.
        /// </summary>
        public void SetLayer(int layer)
        {
            gameObject.layer = layer;
        }
    }
}
