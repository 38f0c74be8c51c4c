// A plain stand-in for Unity's SmoothFollow camera script: the fields that KTCamera sets; it follows nothing.
using UnityEngine;

/// <summary>
/// Lacks SmoothFollow's target, damping and LateUpdate, so it moves nothing.
/// </summary>
public class SmoothFollow : MonoBehaviour
{
	public float distance;
	public float height;
}
