/*
 * Spins the object by rotateSpeeds degrees per second using smoothed frame time.
 */
using UnityEngine;

public class OVRWaitCursor : MonoBehaviour
{
	public Vector3 rotateSpeeds = new Vector3(0.0f, 0.0f, -60.0f);

	void Update ()
	{
		transform.Rotate(rotateSpeeds * Time.smoothDeltaTime);
	}
}
