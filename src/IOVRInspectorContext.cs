using UnityEngine;

/// <summary>
/// Callback interface for notification when an inspector context is activated or deactivated.
/// </summary>
public interface IOVRInspectorContext
{
    /// <summary>
    /// Notification function for when a context's state changes.
    /// </summary>
    void SetContextActive(OVRInspector inspector, int subContextID, bool active);

    /// <summary>
    /// Builds the UI to draw for the context.
    /// </summary>
    void BuildUI(OVRInspector inspector, int subContextID);

    /// <summary>
    /// Gets the friendly name of this context.
    /// </summary>
    string GetName(int subContextID);
}
