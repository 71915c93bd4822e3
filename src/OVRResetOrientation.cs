/*
 * Pressing resetButton on the active controller recenters the headset pose through
 * OVRManager.display.
 */
using UnityEngine;

public class OVRResetOrientation : MonoBehaviour
{
    public OVRInput.RawButton resetButton = OVRInput.RawButton.Y;

	void Update ()
	{
		if (OVRInput.GetDown(resetButton, OVRInput.Controller.Active))
		{
			OVRManager.display.RecenterPose();
		}
	}
}
