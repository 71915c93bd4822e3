// Plain stand-in for the headset SDK (OVRInput, OVRManager, OVRPlugin, OVRInspector): only the members that the
// scripts call. No headset runs here: the host sets what the headset reports, and what the headset is told is
// reported through Debug.Log.
using UnityEngine;

public static class OVRInput
{
    public enum RawButton { X, Y, B }
    public enum Controller { Active }

    // The button pressed in the coming frame, set by the host; the player loop clears it after the frame.
    public static RawButton? pressed;

    public static bool GetDown(RawButton button, Controller controller)
    {
        return button == pressed;
    }
}

public class OVRManager
{
    public static bool isHmdPresent = true;
    public static OVRManager instance = new OVRManager();
    public static OVRDisplay display = new OVRDisplay();

    public bool monoscopic
    {
        set { Debug.Log("headset: monoscopic " + value); }
    }

    public static void PlatformUIConfirmQuit()
    {
        Debug.Log("headset: confirm quit");
    }
}

public class OVRDisplay
{
    public void RecenterPose()
    {
        Debug.Log("headset: recenter pose");
    }
}

public static class OVRPlugin
{
    public static bool powerSaving;

    public static int cpuLevel
    {
        set { Debug.Log("headset: cpu level " + value); }
    }

    public static int gpuLevel
    {
        set { Debug.Log("headset: gpu level " + value); }
    }
}

public class OVRInspector
{
}
