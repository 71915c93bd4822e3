using UnityEngine;

public class OVRModeParms : MonoBehaviour
{
    public OVRInput.RawButton resetButton = OVRInput.RawButton.X;

    void Start()
    {
        // Turn off if we don't have HMD
        if (!OVRManager.isHmdPresent)
        {
            // Disabling stops Update too, so the X button does nothing without a headset.
            enabled = false;
            return;
        }
        // Try the power state mode 10 seconds later, then every 10 seconds
        InvokeRepeating("TestPowerStateMode", 10.0f, 10.0f); 
    }

    void Update()
    {
        if (OVRInput.GetDown(resetButton, OVRInput.Controller.Active))
        {
            // Lowest CPU level and a low GPU level, to cut power use.
            OVRPlugin.cpuLevel = 0;
            OVRPlugin.gpuLevel = 1;
        }
    }

    void TestPowerStateMode()
    {
        if (OVRPlugin.powerSaving)
        {
            Debug.Log("POWER SAVE MODE ACTIVATED");
        }
    }
}
