/*
 * Moves a Rigidbody character with A and D, blocks it at walls found by side rays, and jumps it
 * with Space, judging ground from two downward rays 0.12 to either side of centre. Each Update
 * moves using the last frame's flags, refreshes the flags from six rays, and then refills the
 * timers that gate jump2 and the contact hop.
 */
using UnityEngine;

public class backupworking : MonoBehaviour 
{	 
/// <summary>
/// Clamped to exactly 2 while rising at 1.8 per second, so Space can jump again about 1.1 s after
/// jump2 empties it.
/// </summary>
public float cooldown;
/// <summary>
/// Static: one value shared by every backupworking, and 1 only while cooldown is full.
/// </summary>
public static int can;
public float cooldown2;
public int rightblock = 0;
public int leftblock = 0;
public int rightblock2 = 0;
public int leftblock2 = 0;
public int idlejump = 0;
public float jumpforce;
public int downcheck = 0;
public int downcheck2 = 0;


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
    // (9,0,0) normalizes to (1,0,0), so hit.distance is measured in world units.
    Vector3 fwd = new Vector3(9, 0, 0).normalized;
			// A hit at 0.35 or closer blocks, and one at 0.36 or farther, or no hit, unblocks. A
			// hit in between leaves the flag as it was.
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
  
    offset = new Vector3(-0.12f, 0, 0);
		fwd = new Vector3(0, -9, 0).normalized;
			if (Physics.Raycast (transform.position + offset, fwd, out hit)) 
			{
				if(hit.distance >= 0.55f)
				{
				downcheck = 1;
				}
				
				else
				{
				downcheck = 0;
				}
    		}
    
    offset = new Vector3(0.12f, 0, 0);
		fwd = new Vector3(0, -9, 0).normalized;
			if (Physics.Raycast (transform.position + offset, fwd, out hit)) 
			{
				if(hit.distance >= 0.55f)
				{
				downcheck2 = 1;
				}
				
				else
				{
				downcheck2 = 0;
				}
    		}
    
    // idlejump becomes 1 only when both rays see ground 0.55 or more away; if either foot is
    // nearer, the contact hop stays allowed.
    if(downcheck == 1 && downcheck2 == 1)
    {
    idlejump = 1;
    }
    
    if(downcheck == 1 && downcheck2 == 0)
    {
    idlejump = 0;
    }
    
    if(downcheck == 0 && downcheck2 == 1)
    {
    idlejump = 0;
    }
    
    if(downcheck == 0 && downcheck2 == 0)
    {
    idlejump = 0;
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
/// While touching anything, with cooldown2 full (0.2 s after the last hop) and idlejump at 0, adds
/// a 160 upward force.
/// </summary>
public void OnCollisionStay (Collision collision)
{
	if(cooldown2 == 2.0f &&  idlejump == 0)
	{
	jump();
	}
}

/// <summary>
/// Clears only the side flags; Unity also calls Reset in the editor when the component is added or
/// reset.
/// </summary>
public void Reset()
{
rightblock= 0;
leftblock= 0;
rightblock2= 0;
leftblock2= 0;
}
}
