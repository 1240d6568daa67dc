// Stand-ins for the third-person controller and helicopter assets: the game's scripts only check
// that the on-foot player carries a vThirdPersonController, clear a helicopter's IsOnGround, and
// point the helicopter arrow at a target, which it turns to face each frame.
using UnityEngine;

namespace Invector.CharacterController
{
    public class vThirdPersonController : MonoBehaviour
    {
    }
}

public class HelicopterController : MonoBehaviour
{
    public bool IsOnGround = true;

    public override string State => IsOnGround ? "on ground" : "flying";
}

public class LookAtTargetController : MonoBehaviour
{
    public Transform Target;

    void Update()
    {
        if (Target != null) transform.LookAt(Target);
    }
}
