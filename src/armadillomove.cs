/*
 * Walks the object along its local x axis at one unit per second; every three seconds a coroutine
 * flips swap and resets the facing between Rotate(90,180,0) and Rotate(90,0,0), so the same local
 * move reverses direction.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class armadillomove : MonoBehaviour
{
	public int speed;
	public int swap;


public virtual void Awake () {
	transform.rotation = Quaternion.identity;
	transform.Rotate(90,180,0);
	speed = 1;
	swap = 0;
}

public virtual void Update () {
	if(swap == 0){transform.Translate(speed*Time.deltaTime,0,0); StartCoroutine(Sp1());}
	if(swap == 1){transform.Translate(speed*Time.deltaTime,0,0); StartCoroutine(Sp2());}
}

public virtual IEnumerator Sp1 () {
	yield return new WaitForSeconds (3);
	swap = 1;
	transform.rotation = Quaternion.identity;
	transform.Rotate(90,0,0);
}

public virtual IEnumerator Sp2 () {
	yield return new WaitForSeconds (3);
	swap = 0;
	transform.rotation = Quaternion.identity;
	transform.Rotate(90,180,0);
}

public virtual void Kill () {
Destroy(gameObject);
}
}
