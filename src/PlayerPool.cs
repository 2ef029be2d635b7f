using System.Collections.Generic;
using UnityEngine;
using XXEngine;

namespace MiniGames.DDHole
{
    /// <summary>
    /// Loads the roles of a round and destroys them when it is cleared.
    /// </summary>
    public static class PlayerPool
    {
        private static List<BaseRole> _roles = new List<BaseRole>();

        /// <summary>
        /// Builds the hole under parent with the skin nested in it, as the menu preview does, and
        /// adds its role.
        /// </summary>
        public static BaseRole LoadPlayer(Transform parent, GameObject holePrefab, GameObject skinPrefab, bool isRobot)
        {
            GameObject holeObj = UnityExtend.CreateLocalChildByPrefab(parent.gameObject, holePrefab);
            UnityExtend.CreateLocalChildByPrefab(holeObj, skinPrefab);
            BaseRole role = holeObj.AddComponent<Player>();
            _roles.Add(role);
            return role;
        }

        public static void Clear()
        {
            foreach (BaseRole role in _roles)
            {
                Object.Destroy(role.gameObject);
            }
            _roles.Clear();
        }
    }
}
