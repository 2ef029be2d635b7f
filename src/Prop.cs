/*
 * An empty MonoBehaviour with no fields or methods.
 */
using UnityEngine;

namespace MiniGames.DDHole
{
    public class Prop : MonoBehaviour
    {
    }
}
