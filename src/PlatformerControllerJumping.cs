/*
 * Jump settings a PlatformerController can tune, together with NonSerialized run-time state that
 * Unity's serializer leaves out, so that this state always starts from the values written here.
 */
using UnityEngine;

/// <summary>
/// PlatformerController's jump tuning, with the state it keeps while running.
/// </summary>
[System.Serializable]
public class PlatformerControllerJumping
{
    public bool enabled = true;
    public float height = 1.0f;
    public float extraHeight = 1.0f;
    public float repeatTime = 0.05f;
    public float timeout = 0.15f;

    [System.NonSerialized]
    public bool jumping = false;
    [System.NonSerialized]
    public bool reachedApex = false;
    [System.NonSerialized]
    public float lastButtonTime = -10.0f;
    [System.NonSerialized]
    public float lastTime = -1.0f;
    [System.NonSerialized]
    public float lastStartHeight = 0.0f;
}
