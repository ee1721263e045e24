/*
 * Moves a Rigidbody character with M and N at 4 units per second, jumps it with Space, and hops it
 * while in contact, using two timers capped at 2.
 */
using UnityEngine;

public class player : MonoBehaviour 
{	 
public float cooldown;
public static int can;
public float cooldown2;

public void Awake()
{
        cooldown = 0;
        cooldown2 = 0;
        can = 0;
}


public void Update () 
{
	if(Input.GetKey(KeyCode.M))
	{
	transform.position += Vector3.right * Time.deltaTime * 4f;
	}
	
	if(Input.GetKey(KeyCode.N))
	{
	transform.position -= Vector3.right * Time.deltaTime * 4f;
	}

cooldown += 1.8f * Time.deltaTime;

if(cooldown <= 0)
		{
		cooldown = 0;
		can = 0;
		}
		
		if(cooldown >= 2.0f)
		{
		cooldown = 2f;
		can = 1;
		}


cooldown2 += 10f * Time.deltaTime;

if(cooldown2 <= 0)
		{
		cooldown2 = 0;
		}
		
		if(cooldown2 >= 2.0f)
		{
		cooldown2 = 2f;
		}
		
		
		if(Input.GetKeyDown("space")&& cooldown == 2f)
		{
		jump2();
		}

}


/// <summary>
/// There is no ground check: any contact starts a 120 hop whenever cooldown2 is full, about every
/// 0.2 s.
/// </summary>
public void OnCollisionStay (Collision collision)
{
	if(cooldown2 == 2.0f)
	{
	jump();
	}
}


public void jump ()
{
GetComponent<Rigidbody>().AddForce(Vector3.up* 120);
cooldown2 = 0f;
}


public void jump2 ()
{
// Full jump of 240 upward; emptying cooldown blocks the next one for about 1.1 s.
GetComponent<Rigidbody>().AddForce(Vector3.up* 240);
cooldown = 0;
can = 0;
}
}
