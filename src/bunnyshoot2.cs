/*
 * Plays a texture animation of indices 0 to 17, stepping a frame about every 0.13 seconds. On
 * frame 10, if visible, it fires a bullet at offset (0.3,0.1,0.2) with a random sound, then steps
 * on at once.
 */
using UnityEngine;

[System.Serializable]
public class bunnyshoot2 : MonoBehaviour
{
	public Texture2D[] frames;
	public int index;
    private float cooldown;
	public Rigidbody bullet;
	public AudioClip[] clipStorage;


public virtual void Start () {
    index = 0;
}

public virtual void Update () {
    cooldown += 15*Time.deltaTime;
	if(cooldown<=0){cooldown = 0;}
	if(cooldown>=2){cooldown = 2;}
	if(cooldown == 2){Addn();}
	renderer.material.mainTexture = frames[index]; 
	if(index == 10 && renderer.isVisible){Shoot();}
}

public virtual void Shoot () {
  	Addn();
	Vector3 offset = new Vector3 (0.3f,0.1f,0.2f);
	Instantiate(bullet, transform.position + offset, transform.rotation);
	audio.PlayOneShot (clipStorage[Random.Range (0, clipStorage.Length)]);
}

public virtual void Addn (){
	cooldown = 0;
	if(index<=16){index++;}else{index = 0;}
}
}
