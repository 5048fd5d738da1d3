using UnityEngine;

namespace Lordato.Player
{
    /// <summary>
    /// Marks the player's fox, so that a CollisionEventTrigger knows who touched it.
    /// </summary>
    public class Fox : MonoBehaviour
    {
    }
}
