using UnityEngine;

/// <summary>
/// Shows its snow object while isSnow is true.
/// </summary>
public class SnowFalling : MonoBehaviour
{
    public bool isSnow;
    public GameObject snow;

    void Update()
    {
        snow.SetActive(isSnow);
    }
}
