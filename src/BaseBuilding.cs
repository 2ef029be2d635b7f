using System;
using UnityEngine;

namespace MiniGames.DDHole
{
    /// <summary>
    /// A building of the level; RoleTrigger marks it eatable by the hole that claims it.
    /// </summary>
    public class BaseBuilding : MonoBehaviour
    {
        public float EateSize;
        public bool IsCouldEated;
        public BaseRole Hole;

        private void Awake()
        {
            // Half the larger side of the footprint, to compare with a hole's radius.
            EateSize = Math.Max(transform.localScale.x, transform.localScale.z) / 2;
        }
    }
}
