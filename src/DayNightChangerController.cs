using UnityEngine;

/// <summary>
/// Only ever a field's type in the scripts; it has no members.
/// </summary>
public class DayNightChangerController : MonoBehaviour
{
}
