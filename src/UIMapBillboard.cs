using UnityEngine;

public class UIMapBillboard : MonoBehaviour
{
	private Transform _transform;

	private void Awake()
	{
		this._transform = base.transform;
	}

	private void Update()
	{
		Camera main = Camera.main;
		if (main == null)
		{
			return;
		}
		Vector3 vector = this._transform.InverseTransformPoint(main.transform.position);
		// Ignore the sideways offset, because only tilt about the local x axis is wanted.
		vector.x = 0f;
		vector.Normalize();
		float num = Vector3.Angle(vector, Vector3.forward);
		// Angle is unsigned, so a camera above needs a negative pitch.
		if (vector.y > 0f)
		{
			num = -num;
		}
		this._transform.Rotate(Vector3.right, num, Space.Self);
	}
}
