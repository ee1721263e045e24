/*
 * Starts or stops playback of the attached audio source on request.
 */
using UnityEngine;

[System.Serializable]
public class playambient : MonoBehaviour
{
    //plays audio
    public virtual void PlayA()
    {
        audio.Play();
    }

    public virtual void StopA()
    {
        audio.Stop();
    }
}
