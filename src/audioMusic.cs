/*
 * Plays background music on this object's audio source, picking a looping clip from clipStorage by
 * the loaded level's index and fading it in. FadeAudio ramps the volume between 0 and 0.9. The
 * Switch coroutines fade out, stop, swap to another stored clip and fade back in, while StopA cuts
 * playback at once.
 */
using UnityEngine;
using System.Collections;

public enum Fade
{
    In = 0,
    Out = 1
}


[System.Serializable]
public class audioMusic : MonoBehaviour
{
    public AudioClip[] clipStorage;
    public float fadeTime = 1.0f;

    //start of level - fades in with low volume
    public virtual void Start()
    {
        //test menu, plays custom title sound
        if (Application.loadedLevel == 1)
        {
            // Level index maps to clip: level 0 uses element 3, level 1 uses 0, level 2 uses 4 and
            // level 3 uses 2. Any other level starts no music, and clipStorage must hold at least
            // five clips.
            audio.clip = clipStorage[0];
            audio.loop = true;
            audio.Play();
            StartCoroutine(FadeAudio(fadeTime, Fade.In));
        }

        //second stage notes
        if (Application.loadedLevel == 2)
        {
            audio.clip = clipStorage[4];
            audio.loop = true;
            audio.Play();
            StartCoroutine(FadeAudio(fadeTime, Fade.In));
        }

        //first stage notes, [3] is dox
        if (Application.loadedLevel == 0)
        {
            audio.clip = clipStorage[3];
            audio.loop = true;
            audio.Play();
            StartCoroutine(FadeAudio(fadeTime, Fade.In));
        }

        //passage to kootz zone, stripped beat
        if (Application.loadedLevel == 3)
        {
            audio.clip = clipStorage[2];
            audio.loop = true;
            audio.Play();
            StartCoroutine(FadeAudio(fadeTime, Fade.In));
        }
    }

    //custom fading for background volume
    public virtual IEnumerator FadeAudio(float timer, Fade fadeType)
    {
        // Fade in runs from 0 to 0.9 and fade out from 0.9 to 0, so volume never goes above 0.9.
        float start = fadeType != Fade.In ? 0.9f : 0.0F;
        float end = fadeType != Fade.In ? 0.0f : 0.9f;
        float i = 0.0f;
        // With timer 1.0, i grows by the frame time each frame, so the ramp lasts about one
        // second; Lerp clamps i above 1, so the last frame lands exactly on end.
        float step = 1.0f / timer;

        while (i <= 1.0f)
        {
            i += step * Time.deltaTime;
            audio.volume = Mathf.Lerp(start, end, i);
            yield return null;
        }
    }

    //notes->sis
    public virtual IEnumerator Switch()
    {
        StartCoroutine(FadeAudio(fadeTime, Fade.Out));
        // The fade out runs as its own coroutine, and the 2 second wait outlasts the default one
        // second fade, so the music is silent before it stops.
        yield return new WaitForSeconds(2);
        audio.Stop();
        yield return new WaitForSeconds(.2F);
        audio.clip = clipStorage[1];
        audio.Play();
        StartCoroutine(FadeAudio(fadeTime, Fade.In));
    }

    public virtual void StopA()
    {
        audio.Stop();
    }

    //sis->notes
    public virtual IEnumerator Switch2()
    {
        StartCoroutine(FadeAudio(fadeTime, Fade.Out));
        yield return new WaitForSeconds(2);
        audio.Stop();
        yield return new WaitForSeconds(.2F);
        audio.clip = clipStorage[0];
        audio.Play();
        StartCoroutine(FadeAudio(fadeTime, Fade.In));
    }

    //notes->strip
    public virtual IEnumerator Switch3()
    {
        StartCoroutine(FadeAudio(fadeTime, Fade.Out));
        yield return new WaitForSeconds(2);
        audio.Stop();
        yield return new WaitForSeconds(.2F);
        audio.clip = clipStorage[2];
        audio.Play();
        StartCoroutine(FadeAudio(fadeTime, Fade.In));
    }

    //notes->dox
    public virtual IEnumerator Switch4()
    {
        StartCoroutine(FadeAudio(fadeTime, Fade.Out));
        yield return new WaitForSeconds(2);
        audio.Stop();
        yield return new WaitForSeconds(.2F);
        audio.clip = clipStorage[3];
        audio.Play();
        StartCoroutine(FadeAudio(fadeTime, Fade.In));
    }
}
