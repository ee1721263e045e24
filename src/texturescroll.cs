/*
 * Scrolls the main texture horizontally by 0.05 per second of game time.
 */
using UnityEngine;

public class texturescroll : MonoBehaviour
{
	public float scrollSpeed;
	public void Start()
	{
		scrollSpeed=0.05f;
	}
	public void Update()
	{
		float offset = Time.time * scrollSpeed;
		renderer.material.SetTextureOffset("_MainTex", new Vector2(offset, 0));
	}
}
