/*
 * Moves a Rigidbody character along x with A and D, stops it at walls found by raycasts, and jumps
 * it with Space. Each Update moves first, then refreshes the side and ground flags from rays, and
 * then refills two timers capped at 2 that gate the Space jump and the contact hop.
 */
using UnityEngine;

public class backup5 : MonoBehaviour 
{	 
/// <summary>
/// Rises 1.8 per second and is clamped to exactly 2, so the equality test before jump2 passes about
/// 1.1 s after the last jump.
/// </summary>
public float cooldown;
/// <summary>
/// Static, so every backup5 shares it; it is 1 only while cooldown is full.
/// </summary>
public static int can;
public float cooldown2;
public int rightblock = 0;
public int leftblock = 0;
public int rightblock2 = 0;
public int leftblock2 = 0;
/// <summary>
/// Set to 1 when the down ray hits 0.55 or farther away, which stops the contact hop; if the ray
/// hits nothing, the value stays as it was.
/// </summary>
public int idlejump = 0;
public float jumpforce;
public int downcheck = 0;


public void Awake()
{
        cooldown = 0;
        cooldown2 = 0;
        can = 0;
        rightblock = 0;
        leftblock = 0;
        jumpforce = 320f;
        idlejump = 0;
}


/// <summary>
/// Movement uses the flags from the previous frame, because the rays below refresh them after it.
/// </summary>
public void Update () 
{
	if(Input.GetKey(KeyCode.D) && rightblock == 0 && rightblock2 == 0)
	{
	transform.position += Vector3.right * Time.deltaTime * 3f;
	}
	
	if(Input.GetKey(KeyCode.A) && leftblock == 0 && leftblock2 == 0)
	{
	transform.position -= Vector3.right * Time.deltaTime * 3f;
	}
	
	

//Side Right
	RaycastHit hit = default(RaycastHit);
	Vector3 offset = new Vector3(0, -0.45f, 0);
    Vector3 fwd = new Vector3(9, 0, 0).normalized;
			// A hit at 0.35 or closer sets the block, and one at 0.36 or farther, or no hit at
			// all, clears it. A hit in between keeps the last value.
			if (Physics.Raycast (transform.position + offset, fwd, out hit)) 
			{
				if(hit.distance <= 0.35f)
				{
				rightblock = 1;
				}
				if(hit.distance >= 0.36f)
				{
				rightblock = 0;
				}
    		}
			else
			{
			rightblock = 0;
			}
		
		offset = new Vector3(0, 0.45f, 0);
		fwd = new Vector3(9, 0, 0).normalized;
			if (Physics.Raycast (transform.position + offset, fwd, out hit)) 
			{
				if(hit.distance <= 0.35f)
				{
				rightblock2 = 1;
				}
				if(hit.distance >= 0.36f)
				{
				rightblock2 = 0;
				}
    		}
			else
			{
			rightblock2 = 0;
			}



//Side Left
	offset = new Vector3(0, -0.45f, 0);
	fwd = new Vector3(-9, 0, 0).normalized;
			if (Physics.Raycast (transform.position + offset, fwd, out hit)) 
			{
				if(hit.distance <= 0.35f)
				{
				leftblock = 1;
				}
				if(hit.distance >= 0.36f)
				{
				leftblock = 0;
				}
    		}
			else
			{
			leftblock = 0;
			}
		
		offset = new Vector3(0, 0.45f, 0);
		fwd = new Vector3(-9, 0, 0).normalized;
			if (Physics.Raycast (transform.position + offset, fwd, out hit)) 
			{
				if(hit.distance <= 0.35f)
				{
				leftblock2 = 1;
				}
				if(hit.distance >= 0.36f)
				{
				leftblock2 = 0;
				}
    		}
			else
			{
			leftblock2 = 0;
			}
    		
  //Downside
 
    if(Physics.Raycast (transform.position, -Vector3.up, out hit))
				{
				if(hit.distance >= 0.55f)
				{
				downcheck = 1;
				idlejump = 1;
				}
				
				else
				{
				downcheck = 0;
				idlejump = 0;
				}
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


public void jump ()
{
GetComponent<Rigidbody>().AddForce(Vector3.up* 160);
cooldown2 = 0f;
}


public void jump2 ()
{
GetComponent<Rigidbody>().AddForce(Vector3.up* jumpforce);
cooldown = 0;
can = 0;
Reset();
}


/// <summary>
/// Runs while any contact lasts; when cooldown2 is full, which takes 0.2 s at 10 per second, and
/// idlejump is 0, it adds a 160 hop.
/// </summary>
public void OnCollisionStay (Collision collision)
{
	if(cooldown2 == 2.0f &&  idlejump == 0)
	{
	jump();
	}
}

public void Reset()
{
rightblock= 0;
leftblock= 0;
rightblock2= 0;
leftblock2= 0;
}
}
