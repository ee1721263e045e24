/*
 * Cycles through frames at framesPerSecond. For example, at 14 per second with 4 frames, time 1.0
 * gives index 14 % 4 = 2.
 */
using UnityEngine;

public class textureswap : MonoBehaviour {
	public Texture2D[] frames;
	public float framesPerSecond = 14f;

	public void Update()
	{
		int index = (int) (Time.time * framesPerSecond);
		index = index % frames.Length;
		renderer.material.mainTexture = frames[index];
	}
}
