/*
 * Each LateUpdate places the camera distance units behind the target's yaw, easing its turn and
 * its height toward the target, unless following is switched off or there is no target.
 */
using UnityEngine;

/// <summary>
/// Follows the target from behind, easing its height and turn. The fixed camera rides on the target
/// as its child instead.
/// </summary>
public class SmoothFollowCSharp : MonoBehaviour
{
	public Transform target;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	bool isFollowing = true;

	void LateUpdate ()
	{
		if (!isFollowing || target == null) {
			return;
		}
		// Each frame closes rotationDamping × deltaTime of the yaw gap: 3 × 0.02 gives 6 %. The
		// height eases by 2 × 0.02, which is 4 %.
		float turn = Mathf.LerpAngle (transform.eulerAngles.y, target.eulerAngles.y, rotationDamping * Time.deltaTime);
		float currentHeight = Mathf.Lerp (transform.position.y, target.position.y + height, heightDamping * Time.deltaTime);
		Quaternion currentRotation = Quaternion.Euler (0, turn, 0);
		// Only the eased yaw sets the offset, so the target's pitch and roll never move the
		// camera.
		Vector3 behind = target.position - currentRotation * Vector3.forward * distance;
		transform.position = new Vector3 (behind.x, currentHeight, behind.z);
		transform.rotation = currentRotation;
	}

	public void enableSmoothFollow ()
	{
		isFollowing = true;
	}

	public void disableSmoothFollow ()
	{
		isFollowing = false;
	}

	public void enableCamFixTo ()
	{
		transform.parent = target;
	}

	public void disableCamFixTo ()
	{
		transform.parent = null;
	}

	public void IncrementHeight ()
	{
		height += 0.1f;
	}

	public void ChangeTarget ()
	{
		target = FindObjectOfType<JointScript> ().FinalTruck.transform;
	}
}
