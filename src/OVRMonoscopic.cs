/*
 * Each press of toggleButton on the active controller flips OVRManager between monoscopic and
 * stereo rendering.
 */
using UnityEngine;

public class OVRMonoscopic : MonoBehaviour
{
	private bool monoscopic = false;
	public OVRInput.RawButton toggleButton = OVRInput.RawButton.B;

	void Update()
	{
		if (OVRInput.GetDown(toggleButton, OVRInput.Controller.Active))
		{
			monoscopic = !monoscopic;
			OVRManager.instance.monoscopic = monoscopic;
		}
	}
}
