using UnityEngine;
using XXEngine;

namespace MiniGames.DDHole
{
    /// <summary>
    /// A hole in play; the RoleTrigger on its Trigger child marks the buildings it can swallow.
    /// </summary>
    public class BaseRole : MonoBehaviour
    {
        public float HoleRadius;
        public int Level = 1;

        protected void Awake()
        {
            HoleRadius = transform.localScale.x / 2;
            UnityExtend.GetChildByName(gameObject, "Trigger").AddComponent<RoleTrigger>().Hole = this;
        }
    }
}
