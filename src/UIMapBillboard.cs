/*
 * Each frame, tilts the object about its own X axis so its forward points toward the main camera;
 * it skips frames without a main camera.
 */
using UnityEngine;

public class UIMapBillboard : MonoBehaviour
{
	private Transform _transform;

	private void Awake()
	{
		_transform = transform;
	}

	private void Update()
	{
		Camera camera = Camera.main;
		if (camera == null)
		{
			return;
		}
		Vector3 to_camera = _transform.InverseTransformPoint(camera.transform.position);
		to_camera.x = 0f;
		to_camera.Normalize();
		float angle = Vector3.Angle(to_camera, Vector3.forward);
		// Vector3.Angle is unsigned, so a camera above (positive local Y) needs a negative X
		// rotation to tilt forward upward.
		if (to_camera.y > 0f)
		{
			angle = -angle;
		}
		_transform.Rotate(Vector3.right, angle, Space.Self);
	}
}
