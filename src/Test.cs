/*
 * Declares an empty MonoBehaviour with no fields or behaviour.
 */
using UnityEngine;

namespace MiniGames.DDHole
{
    public class Test : MonoBehaviour
    {
    }
}
