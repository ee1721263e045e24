/*
 * Drives a player body: A and D shift it sideways at three units per second unless side raycasts
 * report a wall, holding space chooses the stronger bounce, and two downward rays tell whether it
 * is near ground. Touching anything bounces it automatically once cooldown2 is full and it is
 * grounded. jump2 is a separate boost that restarts the cooldown and the shared can flag, and
 * OnTriggerEnter only plays sounds.
 */
using UnityEngine;

[System.Serializable]
public class moveb : MonoBehaviour
{
	public float cooldown;

	/// <summary>
	/// Static, so every moveb instance shares it; it becomes 1 once cooldown reaches 2 and is
	/// cleared by Awake and jump2.
	/// </summary>
	[System.NonSerialized]
	public static int can;
	public float cooldown2;
	public int rightblock;
	public int leftblock;
	public int rightblock2;
	public int leftblock2;
	public int idlejump;
	public float jumpforce;
	public int downcheck;
	public int downcheck2;
	public float idlejumpforce;
	public int kpress;
	public AudioClip[] clipStorage;
	public AudioClip[] clipStorage2;
	public AudioClip[] clipStorage3;
	public AudioClip[] clipStorage4;
	public AudioClip[] clipStorage5;

public virtual void Awake () {
	cooldown = 0;
	cooldown2 = 0;
	moveb.can = 0;
	rightblock = 0;
	leftblock = 0;
	jumpforce = 320.0f;
	idlejump = 0;
	idlejumpforce = 160.0f;
}

public virtual void Update () {

	if(Input.GetKey (KeyCode.D) && rightblock == 0 && rightblock2 == 0){transform.position+=Vector3.right*Time.deltaTime*3;}
	if(Input.GetKey (KeyCode.A) && leftblock == 0 && leftblock2 == 0){transform.position-=Vector3.right*Time.deltaTime*3;}
	//--------------------------------------------------------------------
	if(Input.GetKeyDown ("space")){kpress = 1;}
	if(Input.GetKeyUp ("space")){kpress = 0;}
	//--------------------------------------------------------------------
	RaycastHit hit;
	//--------------------------------------------------------------------
	Vector3 positionOffset = new Vector3 (0,-0.45f,0);
	// Normalizes to (1,0,0). The ray starts 0.45 below center, and a hit within 0.35 blocks
	// movement to the right. If nothing is hit, the flag is cleared.
	Vector3 right = new Vector3 (9,0,0).normalized;
	if (Physics.Raycast(transform.position+positionOffset, right, out hit, Mathf.Infinity)){
		if(hit.distance<=0.35f){rightblock = 1;}
		if(hit.distance>0.35f){rightblock = 0;}
	}
	else{rightblock = 0;}
	//--------------------------------------------------------------------
	Vector3 positionOffset2 = new Vector3 (0,0.45f,0);
	Vector3 right2 = new Vector3 (9,0,0).normalized;
	if (Physics.Raycast(transform.position+positionOffset2, right2, out hit, Mathf.Infinity)){
		if(hit.distance<=0.35f){rightblock2 = 1;}
		// Clearing needs a hit at least 0.36 away, so a hit between 0.35 and 0.36 leaves the flag
		// as it was; both left rays follow the same rule.
		if(hit.distance>=0.36f){rightblock2 = 0;}
	}
	else{rightblock2 = 0;}
	//--------------------------------------------------------------------
	Vector3 positionOffset3 = new Vector3 (0,-0.45f,0);
	Vector3 left = new Vector3 (-9,0,0).normalized;
	if (Physics.Raycast(transform.position+positionOffset3, left, out hit, Mathf.Infinity)){
		if(hit.distance<=0.35f){leftblock = 1;}
		if(hit.distance>=0.36f){leftblock = 0;}
	}
	else{leftblock = 0;}
	//--------------------------------------------------------------------
	Vector3 positionOffset4 = new Vector3 (0,0.45f,0);
	Vector3 left2 = new Vector3 (-9,0,0).normalized;
	if (Physics.Raycast(transform.position+positionOffset4, left2, out hit, Mathf.Infinity)){
		if(hit.distance<=0.35f){leftblock2 = 1;}
		if(hit.distance>=0.36f){leftblock2 = 0;}
	}
	else{leftblock2 = 0;}
	//--------------------------------------------------------------------
	Vector3 positionOffset5 = new Vector3 (-0.12f,0,0);
	Vector3 down = new Vector3 (0,-9,0).normalized;
	// The else pairs with the inner if, so when this ray hits nothing, downcheck keeps its
	// previous value. A hit 0.55 or more below marks this side as off the ground.
	if (Physics.Raycast(transform.position+positionOffset5, down, out hit, Mathf.Infinity))
			if(hit.distance>=0.55f){downcheck = 1;}else{downcheck = 0;} 
	//--------------------------------------------------------------------
	Vector3 positionOffset6 = new Vector3 (0.12f,0,0);
	Vector3 down2 = new Vector3 (0,-9,0).normalized;
	// Together with the left ray, only both sides being far from ground sets idlejump to 1; if
	// either side is within 0.55, a bounce is allowed.
	if (Physics.Raycast(transform.position+positionOffset6, down2, out hit, Mathf.Infinity))
			if(hit.distance>=0.55f){downcheck2 = 1;}else{downcheck2 = 0;}  
	//--------------------------------------------------------------------
	
	if(downcheck == 1 && downcheck2 == 1) {idlejump = 1;}
	if(downcheck == 1 && downcheck2 == 0) {idlejump = 0;}
	if(downcheck == 0 && downcheck2 == 1) {idlejump = 0;}
	if(downcheck == 0 && downcheck2 == 0) {idlejump = 0;}
	//-------------------------------------------------------------------------
	cooldown += 1.8f*Time.deltaTime;
	if(cooldown<=0){cooldown = 0; can = 0;}
	if(cooldown>=2){cooldown = 2; can = 1;} 
	//------------------------------------------------------------------------
	
	//------------------------------------------------------------------------
	cooldown2 += 10*Time.deltaTime;
	if(cooldown2<=0){cooldown2 = 0;}
	if(cooldown2>=2){cooldown2 = 2;} 
	//------------------------------------------------------------------------
}

/// <summary>
/// Pushes up by 160 with space released, or 160+320=480 with space held. Each branch needs a
/// non-empty clip array, because Random.Range(0,0) returns index 0.
/// </summary>
public virtual void jump (){
	if(kpress == 0){
	rigidbody.AddForce (Vector3.up * idlejumpforce);
	cooldown2 = 0;
	audio.PlayOneShot (clipStorage[Random.Range (0, clipStorage.Length)]);}
	if(kpress == 1){
	rigidbody.AddForce (Vector3.up * (idlejumpforce + jumpforce));
	cooldown2 = 0;
	audio.PlayOneShot (clipStorage2[Random.Range (0, clipStorage2.Length)]);}
}

/// <summary>
/// Adds 320 upward without any ground check, restarts the can timer and clears all four block
/// flags.
/// </summary>
public virtual void jump2 (){
	rigidbody.AddForce (Vector3.up * jumpforce);
	cooldown = 0;
	moveb.can = 0;
	Reset();
}

/// <summary>
/// Bigger bounce: 160*2.5=400 with space released, or 160+320*2.5=960 with space held.
/// </summary>
public virtual void jump3 (){
	if(kpress == 0){
	rigidbody.AddForce (Vector3.up * idlejumpforce * 2.5f);
	cooldown2 = 0;
	audio.PlayOneShot (clipStorage[Random.Range (0, clipStorage.Length)]);}
	if(kpress == 1){
	rigidbody.AddForce (Vector3.up * (idlejumpforce + jumpforce * 2.5f));
	cooldown2 = 0;
	audio.PlayOneShot (clipStorage5[Random.Range (0, clipStorage5.Length)]);}
}

public virtual void OnCollisionStay (Collision collision) {
	// Runs on every physics step while touching any collider; a bigjump-tagged surface picks
	// jump3, and anything else picks jump.
	if(collision.gameObject.CompareTag("bigjump")){if(cooldown2 == 2 && idlejump == 0){jump3();}}else{if(cooldown2 == 2 && idlejump == 0){jump();}}
}

public virtual void Reset () {
	rightblock = 0;
	leftblock = 0;
	rightblock2 = 0;
	leftblock2 = 0;
}

/// <summary>
/// Plays a random clip for a Collective or Hit tag and changes no state.
/// </summary>
public virtual void OnTriggerEnter (Collider other) {
	if (other.gameObject.CompareTag("Collective"))
	{audio.PlayOneShot (clipStorage3[Random.Range (0, clipStorage3.Length)]);}
	if (other.gameObject.CompareTag("Hit"))
	{audio.PlayOneShot (clipStorage4[Random.Range (0, clipStorage4.Length)]);}
}
}
