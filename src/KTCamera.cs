/*
 * Each call switches SmoothFollow between the back and the top distance and height, and does
 * nothing while CameraMove reports its animation unfinished.
 */
using UnityEngine;

public class KTCamera : MonoBehaviour
{
	public void SwitchCamera()
	{
		if (!GetComponent<CameraMove>().IsAnimDone)
		{
			return;
		}
		SmoothFollow follow = GetComponent<SmoothFollow>();
		if (state == Constants.CameraState.kCameraTop)
		{
			state = Constants.CameraState.kCameraBack;
			follow.distance = backDistance;
			follow.height = backHeight;
		}
		else
		{
			state = Constants.CameraState.kCameraTop;
			follow.distance = topDistance;
			follow.height = topHeight;
		}
	}

	public float backDistance;
	public float backHeight;
	public float topDistance;
	public float topHeight;

	Constants.CameraState state;
}
