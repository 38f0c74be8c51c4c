/*
 * Glides the camera over one second to a set local position and rotation, then hands control to
 * SmoothFollow; IsAnimDone reports when the glide has finished.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour {

	// Use this for initialization
	void Start () {
		isAnimDone = false;
		iTween.MoveTo(gameObject,
		              iTween.Hash("time", 1f, "islocal", true, "x", targetPos.x, "y", targetPos.y, "z", targetPos.z,
                "easetype", iTween.EaseType.linear, "onCompleteTarget", this.gameObject, "onComplete",
                "MovementComplete"));
		iTween.RotateTo(gameObject,
		              iTween.Hash("time", 1f, "islocal", true, "x", targetAngles.x, "y", targetAngles.y, "z", targetAngles.z,
		"easetype", iTween.EaseType.linear, "onCompleteTarget", this.gameObject, "onComplete",
		"MovementComplete"));
	}
	
	/// <summary>
	/// Named as the onComplete of both tweens, so it runs once per tween, and each run sets the
	/// same state.
	/// </summary>
	void MovementComplete()
	{
		isAnimDone = true;
		gameObject.GetComponent<SmoothFollow>().enabled = true;
	}
	
	public bool IsAnimDone
	{
		get { return isAnimDone; }
	}


	public Vector3 targetPos;
	public Vector3 targetAngles;

	bool isAnimDone;
}
