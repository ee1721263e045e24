/*
 * Flies the object around a repeating four-leg loop, moving to the next leg every two seconds as
 * the coroutines Sp1 to Sp4 each set the next swap value.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class batmove : MonoBehaviour
{
	public int speed;
	public int swap;


public virtual void Awake () {
	transform.rotation = Quaternion.identity;
	transform.Rotate(90,180,0);
	speed = 1;
	swap = 0;
}

public virtual void Start () {

}

public virtual void Update () {
	// At one unit per second the legs move (2,2), (0,2), (0,-2) and (-2,-2) in local x and z,
	// which sum to zero and close the loop; speed stays -1 through the last leg.
	if(swap == 0){speed = 1; transform.Translate(speed*Time.deltaTime,0,speed*Time.deltaTime); StartCoroutine(Sp1());}
	if(swap == 1){transform.Translate(0,0,speed*Time.deltaTime); StartCoroutine(Sp2());}
	if(swap == 2){speed = -1; transform.Translate(0,0,speed*Time.deltaTime); StartCoroutine(Sp3());}
	if(swap == 3){transform.Translate(speed*Time.deltaTime,0,speed*Time.deltaTime); StartCoroutine(Sp4());}
}

public virtual IEnumerator Sp1 () {
	yield return new WaitForSeconds (2);

	swap = 1;
}

public virtual IEnumerator Sp2 () {
	yield return new WaitForSeconds (2);

	swap = 2;
}

public virtual IEnumerator Sp3 () {
	yield return new WaitForSeconds (2);

	swap = 3;
}

public virtual IEnumerator Sp4 () {
	yield return new WaitForSeconds (2);

	swap = 0;
}
}
