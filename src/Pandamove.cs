/*
 * Drives the player: A and D move it sideways at 3 units per second unless side raycasts find a
 * wall within reach, and two downward rays decide whether it is airborne. While the body touches
 * something, OnCollisionStay bounces it whenever cooldown2 has refilled to 2 and it is not
 * airborne, and holding space adds jumpforce on top. Each jump resets cooldown2, so bounces come
 * at most every 0.2 seconds. Sounds are picked at random from the clip arrays, so each array that
 * gets played needs at least one clip.
 */
using UnityEngine;

public class Pandamove : MonoBehaviour
{
	public float cooldown;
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
	/// <summary>
	/// 1 while space is held and 0 after release; jump and jump3 use it to choose between the small
	/// and the large jump.
	/// </summary>
	public int kpress;
	public AudioClip[] clipStorage;
	public AudioClip[] clipStorage2;
	public AudioClip[] clipStorage3;
	public AudioClip[] clipStorage4;
	public AudioClip[] clipStorage5;
	public void Awake()
	{
		cooldown=0;
		cooldown2=0;
		can=0;
		rightblock=0;
		leftblock=0;
		jumpforce=320;
		idlejump=0;
		idlejumpforce=160;
	}
	public void Update()
	{
		//Moving left and right
		if (Input.GetKey(KeyCode.D)&&rightblock==0&&rightblock2==0){transform.position+=(Vector3.right*Time.deltaTime)*3;}
		if (Input.GetKey(KeyCode.A)&&leftblock==0&&leftblock2==0){transform.position-=(Vector3.right*Time.deltaTime)*3;}
		if (Input.GetKeyDown("space")){kpress=1;}
		if (Input.GetKeyUp("space")){kpress=0;}
		
		
		
		
		//Raycasting
		RaycastHit hit = new RaycastHit ();
		// Side rays start 0.45 below and above centre; a hit within 0.35 blocks that side. With no
		// hit, that ray's flag is cleared.
		Vector3 positionOffset = new Vector3 (0,-0.45f,0);
		Vector3 right = new Vector3(9,0,0).normalized;
		if (Physics.Raycast(transform.position+positionOffset,right,out hit, Mathf.Infinity)){
			
			
			if (hit.distance <=0.35f) {
				rightblock=1;
				
			}
			if (hit.distance >0.35f) {
				rightblock=0;
			}
			
		}
		else rightblock=0;
		
		Vector3 positionOffset2 = new Vector3 (0,0.45f,0);
		Vector3 right2 = new Vector3(9,0,0).normalized;
		if (Physics.Raycast(transform.position+positionOffset2,right2,out hit, Mathf.Infinity)){
			
			
			if (hit.distance <=0.35f) {
				rightblock2=1;
				
			}
			// A hit between 0.35 and 0.36 matches neither test and leaves the flag unchanged.
			if (hit.distance >=0.36f) {
				rightblock2=0;
			}
			
		}
		else rightblock2=0;
		
		
		Vector3 positionOffset3 = new Vector3 (0,-0.45f,0);
		Vector3 left = new Vector3(-9,0,0).normalized;
		if (Physics.Raycast(transform.position+positionOffset3,left,out hit, Mathf.Infinity)){
			
			
			if (hit.distance <=0.35f) {
				leftblock=1;
				
			}
			if (hit.distance >=0.36f) {
				leftblock=0;
			}
			
		}
		else leftblock=0;
		
		
		
		Vector3 positionOffset4 = new Vector3 (0,0.45f,0);
		Vector3 left2 = new Vector3(-9,0,0).normalized;
		if (Physics.Raycast(transform.position+positionOffset4,left2,out hit, Mathf.Infinity)){
			
			
			if (hit.distance <=0.35f) {
				leftblock2=1;
				
			}
			if (hit.distance >=0.36f) {
				leftblock2=0;
			}
			
		}
		else leftblock2=0;
		// Two downward rays start 0.12 left and right of centre, and ground 0.55 or more below
		// sets a check to 1. A ray that hits nothing leaves its check at last frame's value.
		Vector3 positionOffset5 = new Vector3 (-0.12f,0,0);
		Vector3 down = new Vector3(0,-9,0).normalized;
		if (Physics.Raycast(transform.position+positionOffset5,down,out hit, Mathf.Infinity)){
			
			if (hit.distance >=0.55f) {
				downcheck=1;
			}else downcheck=0;
		}
		
		Vector3 positionOffset6 = new Vector3 (0.12f,0,0);
		Vector3 down2 = new Vector3(0,-9,0).normalized;
		if (Physics.Raycast(transform.position+positionOffset6,down2,out hit, Mathf.Infinity)){
			
			if (hit.distance >=0.55f) {
				downcheck2=1;
			}else downcheck2=0;
		}
		// idlejump is 1 only when both rays see the ground far below, so one foot near the ground
		// still counts as grounded.
		if (downcheck==1&&downcheck2==1) idlejump=1;
		if (downcheck==1&&downcheck2==0) idlejump=0;
		if (downcheck==0&&downcheck2==1) idlejump=0;
		if (downcheck==0&&downcheck2==0) idlejump=0;
		
		
		// cooldown refills at 1.8 per second, so from 0 it reaches the cap of 2 in about 1.1
		// seconds and sets can.
		cooldown +=1.8f*Time.deltaTime;
		if (cooldown <=0){
			cooldown=0;
			can=0;
		}
		if (cooldown >=2f)
		{
			cooldown=2f;
			can=1;
		}
		// cooldown2 refills at 10 per second and reaches 2 after 0.2 seconds; the clamp makes the
		// exact comparison with 2 in OnCollisionStay possible.
		cooldown2 +=10f*Time.deltaTime;
		if (cooldown2 <=0) cooldown2=0;
		if (cooldown2 >=2f) cooldown2 = 2f;
	}
	
	/// <summary>
	/// With space released the force is idlejumpforce (160 after Awake); with space held it is
	/// 160+320=480.
	/// </summary>
	public void jump()
	{
		if (kpress==0)
{
		rigidbody.AddForce(Vector3.up*idlejumpforce);
		cooldown2=0;
		audio.PlayOneShot(clipStorage[Random.Range(0,clipStorage.Length)]);
}
				if (kpress==1)
	{
		rigidbody.AddForce(Vector3.up*(idlejumpforce+jumpforce));
		cooldown2=0;
		audio.PlayOneShot(clipStorage2[Random.Range(0,clipStorage2.Length)]);
	}
	}
	/// <summary>
	/// Applies jumpforce alone, spends the cooldown so can drops to 0, and clears all four
	/// side-block flags through Reset.
	/// </summary>
	public void jump2()
	{
		rigidbody.AddForce(Vector3.up*jumpforce);
		cooldown=0;
		can=0;
		Reset();
	}
	/// <summary>
	/// Stronger variant for bigjump surfaces: 160*2.5=400 with space released, or 160+320*2.5=960
	/// with it held, each with its own sound set.
	/// </summary>
	public void jump3()
	{
		if (kpress==0)
		{
		rigidbody.AddForce(Vector3.up*idlejumpforce*2.5f);
		cooldown2=0;
		audio.PlayOneShot(clipStorage[Random.Range(0,clipStorage.Length)]);
		}
		if (kpress==1)
		{
		rigidbody.AddForce(Vector3.up*(idlejumpforce+jumpforce*2.5f));
		cooldown2=0;
		audio.PlayOneShot(clipStorage5[Random.Range(0,clipStorage5.Length)]);
		}
	}
	/// <summary>
	/// Gives the same upward force as released jump3 but plays no sound and leaves cooldown2 as it
	/// is.
	/// </summary>
	public void Jump4() => rigidbody.AddForce(Vector3.up * idlejumpforce * 2.5f);
	
	//Collisions
	public void OnCollisionStay(Collision collision) //On collision
{
		// The bigjump tag is checked first, so those surfaces never trigger the ordinary jump.
		if (collision.gameObject.CompareTag("bigjump"))
		{
			if (cooldown2 == 2f &&idlejump==0) jump3();
		}
		else if (cooldown2 == 2f &&idlejump==0)
		jump();
	}
	public void Reset()
	{
		rightblock=0;
		leftblock=0;
		rightblock2=0;
		leftblock2=0;
	}
	/// <summary>
	/// Collective and Hit triggers each play a random clip from their own array.
	/// </summary>
	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag("Collective"))
		audio.PlayOneShot(clipStorage3[Random.Range(0, clipStorage3.Length)]);
		if (other.gameObject.CompareTag("Hit"))
		{
			audio.PlayOneShot(clipStorage4[Random.Range(0,clipStorage4.Length)]);
		}
	}
}
