using UnityEngine;

/// <summary>
/// Guide arrow: turns each frame to face its target, the current parking.
/// </summary>
public class Arrowm : MonoBehaviour
{
    public Transform target;

    void Update()
    {
        if (target != null)
        {
            transform.LookAt(target);
        }
    }
}
