// Replacement for the Invector character controller asset: only the running speed that
// ActionControll sets.
using UnityEngine;

namespace Invector.vCharacterController
{
    public class vMovementSpeed
    {
        public float runningSpeed;
    }

    public class vThirdPersonController : MonoBehaviour
    {
        public vMovementSpeed freeSpeed = new vMovementSpeed();
    }
}
