/*
 * Lets a hole claim buildings that fit in it. While a building's collider stays in this trigger
 * and its EateSize is no more than the hole's radius, the building moves to the hole's layer, is
 * marked eatable and records the hole. Layer 0 marks an unclaimed building, and leaving the
 * trigger puts it back on layer 0 and unmarks it.
 */
using UnityEngine;

namespace MiniGames.DDHole
{
    public class RoleTrigger : MonoBehaviour
    {
        public BaseRole Hole;

        private void Awake()
        {
            gameObject.layer = 0;
        }

        private void OnTriggerEnter(Collider c)
        {

        }

        private void OnTriggerStay(Collider c)
        {
            BaseBuilding building = c.GetComponent<BaseBuilding>();
            if (building != null && building.EateSize <= Hole.HoleRadius)
            {
                // Layer 0 means no hole holds this building.
                if (c.gameObject.layer == 0)
                {
                    building.gameObject.layer = Hole.gameObject.layer;
                    building.IsCouldEated = true;
                    building.Hole = Hole;
                }
                else if (building.Hole != null && building.Hole.Level < Hole.Level)
                {
                    // A building already held by a hole of lower Level is taken over; at equal
                    // levels the first hole keeps it.
                    building.gameObject.layer = Hole.gameObject.layer;
                    building.IsCouldEated = true;
                    building.Hole = Hole;
                }
            }
        }

        private void OnTriggerExit(Collider c)
        {
            // Objects already on layer 0 are skipped. Ownership is not checked, so leaving any
            // hole's trigger releases the building.
            if (c.gameObject.layer == 0)
            {
                return;
            }
            BaseBuilding building = c.GetComponent<BaseBuilding>();
            if (building != null)
            {
                building.IsCouldEated = false;
                c.gameObject.layer = 0;
            }
        }
    }

}
