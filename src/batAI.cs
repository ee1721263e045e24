/*
 * Moves the object toward one of seven waypoint transforms chosen at random, and picks again each
 * time a growing cooldown reaches 8. State n heads for p(n+1), and state 6 wraps to p0.
 */
using UnityEngine;

[System.Serializable]
public class batAI : MonoBehaviour
{
	public Transform p0;
	public Transform p1;
	public Transform p2;
	public Transform p3;
	public Transform p4;
	public Transform p5;
	public Transform p6;
	public int situation;
	public Transform currentPosition;
	public float speed;
	public float cooldown;
	public float rand;
    public float rand2;

public virtual void Awake () {
	rand = Random.Range(1.1f,1.8f);
	rand2 = Random.Range(1.05f,1.1f);
	Randomize();
}

public virtual void Start () {
    // Set only here, from the rand2 that Randomize rolled during Awake, so later rolls do not
    // change it. At about 0.000021, Time.time*speed reaches 1 only after roughly 45,000 to 48,000
    // seconds.
    speed = 0.000020f*rand2;
}

public virtual void Update () {
    // With rand at 1.0 the cooldown climbs 1.8 per second and reaches the cap of 8 after about 4.4
    // seconds, which triggers Randomize.
    cooldown += 1.8f*rand*Time.deltaTime;
	if(cooldown<=0){cooldown = 0;}
	if(cooldown>=8){cooldown = 8;}
	if(cooldown == 8){Randomize();}
	if(situation == 0){transform.position = Vector3.Lerp (currentPosition.position,p1.position,Time.time * speed);}
	if(situation == 1){transform.position = Vector3.Lerp (currentPosition.position,p2.position,Time.time * speed);}
	if(situation == 2){transform.position = Vector3.Lerp (currentPosition.position,p3.position,Time.time * speed);}
	if(situation == 3){transform.position = Vector3.Lerp (currentPosition.position,p4.position,Time.time * speed);}
	if(situation == 4){transform.position = Vector3.Lerp (currentPosition.position,p5.position,Time.time * speed);}
	if(situation == 5){transform.position = Vector3.Lerp (currentPosition.position,p6.position,Time.time * speed);}
	if(situation == 6){transform.position = Vector3.Lerp (currentPosition.position,p0.position,Time.time * speed);}
}

public virtual void Randomize () {
	// Integer Random.Range excludes 7, so this gives 0 to 6.
	situation = Random.Range (0, 7);
	cooldown = 0;
	rand = Random.Range(0.9f,1.3f);
	rand2 = Random.Range(1.05f,1.1f);
}

public virtual void Kill () {
Destroy(gameObject);
}
}
