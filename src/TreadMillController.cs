using UnityEngine;

/// <summary>
/// The treadmill's speed, which the pipes and pieces it carries move at.
/// </summary>
public class TreadMillController : MonoBehaviour
{
    public float Speed = 2f;
}
