using UnityEngine;

public class OrbitCamera : MonoBehaviour
{
	public Transform target;
	public float distance = 10f;
	public Vector3 DiffValue;

	// Turns about the target by DiffValue.x degrees a frame, facing it.
	void Update ()
	{
		transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y + DiffValue.x, 0);
		float angle = transform.eulerAngles.y * Mathf.Deg2Rad;
		transform.position = target.position - new Vector3 (Mathf.Sin (angle), 0, Mathf.Cos (angle)) * distance;
	}
}
