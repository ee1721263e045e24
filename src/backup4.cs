using UnityEngine;

[System.Serializable]
public class backup4 : MonoBehaviour
{
    public float cooldown; //cooldown setting
    [System.NonSerialized]
    public static int can;
    public float cooldown2;

    public int rightblock;
    public int leftblock;
    public int rightblock2;
    public int leftblock2;
    public int idlejump;
    public float jumpforce;
    public int solution1;
    public int solution2;
    public int solution3;
    public int solution4;
    public int solution5;
    public int solution6;

    public int cornerhit;
    public int downcheck;

    //messing with this script. It has all-around raycasts when jumping and hitting the floor. So no hard lines in jumping and BOOM

    public virtual void Awake() //called before game starts
    {
        cooldown = 0; //cooldown setting
        cooldown2 = 0;
        can = 0;
        rightblock = 0;
        leftblock = 0;
        jumpforce = 320;
        idlejump = 0;
    }


    public virtual void Update() //called every frame
    {
        //walljump and cooldown setup below

        if (Input.GetKey(KeyCode.D))
        {
            // Each direction is blocked by either the side ray or the corner rays.
            if (rightblock == 0 && rightblock2 == 0) //if statement to not let player to walk into walls anymore
                transform.position = transform.position + Vector3.right * Time.deltaTime * 3;

            //if directly hitting the corner ahead and both raycast block statements return to 0, stops moving slowly and the "reset" function doesnt work
        }
        if (Input.GetKey(KeyCode.A))
        {
            if (leftblock == 0 && leftblock2 == 0)
                transform.position = transform.position - Vector3.right * Time.deltaTime * 3; //Facing left, so pressing left goes right then the RAYCAST script overrides the error
        }

        //BX for jumping off wall while touching floor

        RaycastHit rightRay; //raycast hit result

        if (Physics.Raycast(transform.position, Vector3.right, out rightRay, 1)) //every frame shoot raycast to right side of player to check for walls
        {
            // The gap between 0.4 and 0.41 means a distance in between leaves the flag unchanged.
            // No hit within 1 clears it.
            if (rightRay.distance <= 0.4f)
            {
                Debug.DrawLine(transform.position, rightRay.point, Color.red, 1.0f);
                rightblock = 1;   //raycast result to if statement that stops player to go into the wall pixel wall. Like in Minecraft :D
            }
            if (rightRay.distance >= 0.41f)
            {
                rightblock = 0;
            }
        }
        else
            rightblock = 0;


        //raycast to detect walls over certain distance and stop velocity, this stops player from going into the wall with 160f + 160f force (WALLJUMP FORCE!)

        RaycastHit leftRay;

        if (Physics.Raycast(transform.position, -Vector3.right, out leftRay, 1)) //shoot raycast at left and wait for a hit and stop left and right motion
        {
            if (leftRay.distance <= 0.4f)
            {
                Debug.DrawLine(transform.position, leftRay.point, Color.red, 1.0f);
                leftblock = 1;
            }
            if (leftRay.distance >= 0.41f)
            {
                leftblock = 0;
            }
        }
        else
            leftblock = 0;

        RaycastHit downRay; //essentially checks if the EDGE or wall or floor are below the player, when can't wait for raycast hits.

        if (Physics.Raycast(transform.position, -Vector3.up, out downRay, Mathf.Infinity))
        {
            // Ground at 0.55 or more below counts as airborne. downcheck enables corner blocking,
            // and idlejump stops automatic hops.
            if (downRay.distance >= 0.55f)
            {
                downcheck = 1;
                idlejump = 1;
                Debug.DrawLine(transform.position, downRay.point, Color.red, 1.0f);
            }
            else
            {
                downcheck = 0;
                idlejump = 0;
            }
        }


        //rays to detect corners around the player and not changing the velocity when colliding. Basically the minecraft thing happening when jumping at the corners

        Vector3 cornerOffset1 = new Vector3(0, -0.5f, 0);
        Vector3 cornerDirection1 = new Vector3(2, -0.5f, 0).normalized;
        RaycastHit corner1;

        // The ray reaches 1.5, but it blocks only within 0.3 and only while airborne.
        if (Physics.Raycast(transform.position + cornerOffset1, cornerDirection1, out corner1, 1.5f))
        {
            if (corner1.distance <= 0.3f && downcheck == 1)
            {
                Debug.DrawLine(transform.position + cornerOffset1, corner1.point, Color.yellow, 1.0f);
                rightblock2 = 1;
            }
        }
        else
        {
            rightblock2 = 0;
        }

        //right down corner raycast   !!!  BX!  !!!

        Vector3 cornerOffset2 = new Vector3(0, -0.5f, 0);
        Vector3 cornerDirection2 = new Vector3(-2, -0.5f, 0).normalized;
        RaycastHit corner2;

        if (Physics.Raycast(transform.position + cornerOffset2, cornerDirection2, out corner2, 1.5f))
        {
            if (corner2.distance <= 0.3f && downcheck == 1)
            {
                Debug.DrawLine(transform.position + cornerOffset2, corner2.point, Color.blue, 1.0f);
                leftblock2 = 1;
            }
        }
        else
        {
            leftblock2 = 0;
        }

        //left down corner raycast	  !!!  BX2  !!!

        Vector3 cornerOffset3 = new Vector3(0, 0.5f, 0);
        Vector3 cornerDirection3 = new Vector3(2, 0.5f, 0).normalized;
        RaycastHit corner3;

        if (Physics.Raycast(transform.position + cornerOffset3, cornerDirection3, out corner3, 1.5f))
        {
            if (corner3.distance <= 0.3f && downcheck == 1)
            {
                Debug.DrawLine(transform.position + cornerOffset3, corner3.point, Color.green, 1.0f);
                // Either right corner ray can set rightblock2; a miss here clears it only when the
                // lower ray missed too. The same holds for leftblock2.
                rightblock2 = 1;
            }
        }
        else
        {
            if (corner1.collider == null)
                rightblock2 = 0;
        }

        //right up corner raycast    !!!  BX3  !!!

        Vector3 cornerOffset4 = new Vector3(0, 0.5f, 0);
        Vector3 cornerDirection4 = new Vector3(-2, 0.5f, 0).normalized;
        RaycastHit corner4;

        if (Physics.Raycast(transform.position + cornerOffset4, cornerDirection4, out corner4, 1.5f))
        {
            if (corner4.distance <= 0.3f && downcheck == 1)
            {
                Debug.DrawLine(transform.position + cornerOffset4, corner4.point, Color.cyan, 1.0f);
                leftblock2 = 1;
            }
        }
        else
        {
            if (corner2.collider == null)
                leftblock2 = 0;
        }

        //left up corner raycast cornerhit

        cooldown += 1.8f * Time.deltaTime; //cooldown timer
        if (cooldown <= 0) //this code is to make cooldown timer not go over 2 or below
        {
            cooldown = 0;
            can = 0;
        }
        if (cooldown >= 2)
        {
            cooldown = 2;
            can = 1;
        }

        cooldown2 += 10f * Time.deltaTime;
        if (cooldown2 <= 0)
            cooldown2 = 0;
        if (cooldown2 >= 2)
            cooldown2 = 2;

        // Walljumps need the timer at its exact cap of 2, about 1.11 s after the last one.
        if (Input.GetKeyDown("space") && cooldown == 2) //player walljumps only when cooldown is exactly 2
            jump2();
    }

    public virtual void jump()
    {
        rigidbody.AddForce(Vector3.up * 160); //adds force, so player jumps
        cooldown2 = 0;
    }

    public virtual void jump2()
    {
        rigidbody.AddForce(Vector3.up * jumpforce); //adds force, so player walljumps
        cooldown = 0;
        can = 0;
        // Clears both side blocks after a walljump; corner blocks are recomputed next frame.
        Reset();
        cornerhit = 0;
    }

    public virtual void OnCollisionStay(Collision collision) //keep jumping when player keeps touching the ground
    {
        // Automatic hops run only while idlejump is 0, set by the ground ray above.
        if (cooldown2 == 2 && idlejump == 0)
            jump();
    }

    /// <summary>
    /// Unity also calls Reset in the editor when the component is added or reset.
    /// </summary>
    public virtual void Reset() //this was a nightmare to make
    {
        rightblock = 0;
        leftblock = 0;
        solution1 = 0;
        solution2 = 0;
        solution3 = 0;
        //solution 4-6 are broken corner fixes that doesn't work currently, they are from the time when i used to think they were good

        print("reset");
    }
}
