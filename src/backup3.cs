using UnityEngine;

[System.Serializable]
public class backup3 : MonoBehaviour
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
    public int solution6; //debug ints if some "corners" aka solutions goes wrong.

    public int cornerhit;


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
            // Moves the transform directly at 3 units per second, bypassing the rigidbody.
            if (rightblock == 0 && rightblock2 == 0) //if statement to not let player to walk into walls anymore
            {
                if (cornerhit == 0)
                {
                    transform.position = transform.position + Vector3.right * Time.deltaTime * 3;
                    // Moving right frees the left block, since the player is leaving that wall.
                    leftblock = 0;
                    idlejump = 0;
                }

                // A cornerhit of 1 backs the player off at 1 unit per second instead of moving
                // forward.
                if (cornerhit == 1)
                    transform.position = transform.position - Vector3.right * Time.deltaTime * 1;

                //if directly hitting the corner ahead and both raycast block statements return to 0, stops moving slowly and the "reset" function doesnt work
            }
        }
        if (Input.GetKey(KeyCode.A))
        {
            if (leftblock == 0 && leftblock2 == 0)
            {
                if (cornerhit == 0)
                {
                    transform.position = transform.position - Vector3.right * Time.deltaTime * 3; //Facing left, so pressing left goes right then the RAYCAST script overrides the error
                    rightblock = 0;
                    idlejump = 0;
                }
                if (cornerhit == 1)
                    transform.position = transform.position + Vector3.right * Time.deltaTime * 1;
            }
        }


        RaycastHit rightRay; //raycast hit result

        // The ray reaches 1, but it blocks only within 0.2. This ray only sets the flag; the
        // longer rays below or movement the other way clear it.
        if (Physics.Raycast(transform.position, Vector3.right, out rightRay, 1)) //every frame shoot raycast to right side of player to check for walls
        {
            if (rightRay.distance <= 0.2f)
            {
                rightblock = 1;   //raycast result to if statement that stops player to go into the wall pixel wall. Like in Minecraft :D
                idlejump = 1;
            }
        }

        RaycastHit leftRay; //raycast hit result

        if (Physics.Raycast(transform.position, -Vector3.right, out leftRay, 1)) //every frame shoot raycast to left side of player to check for walls
        {
            if (leftRay.distance <= 0.2f)
            {
                leftblock = 1;
                idlejump = 1;
            }
        }


        //raycast to detect walls over certain distance and stop velocity, this stops player from going into the wall with 160f + 160f force (WALLJUMP FORCE!)

        RaycastHit rightLongRay;

        if (Physics.Raycast(transform.position, Vector3.right, out rightLongRay, Mathf.Infinity)) //shoot raycast at right and wait for a hit and stop left and right motion
        {
            // A wall at least 0.5 away with no corner contact clears the right block.
            if (rightLongRay.distance >= 0.5f && rightblock2 == 0)
            {
                rightblock = 0;
                solution1 = 1;
                Debug.DrawLine(transform.position, rightLongRay.point, Color.red, 1.0f);
            }
            else
                solution1 = 0;
        }


        RaycastHit leftLongRay;

        if (Physics.Raycast(transform.position, -Vector3.right, out leftLongRay, Mathf.Infinity)) //shoot raycast at left and wait for a hit and stop left and right motion
        {
            if (leftLongRay.distance >= 0.5f && leftblock2 == 0)
            {
                leftblock = 0;
                solution2 = 1;
                Debug.DrawLine(transform.position, leftLongRay.point, Color.red, 1.0f);
            }
            else
                solution2 = 0;
        }

        RaycastHit downRay; //essentially checks if the EDGE or wall or floor are below the player, when can't wait for raycast hits.

        // Ground 0.6 or more below means airborne, so idlejump is set and automatic hops stop.
        if (Physics.Raycast(transform.position, -Vector3.up, out downRay, Mathf.Infinity))
        {
            if (downRay.distance >= 0.6f)
            {
                solution3 = 1;
                Debug.DrawLine(transform.position, downRay.point, Color.red, 1.0f);
                idlejump = 1;
            }
            else
                solution3 = 0;
        }

        // All three open-space results at once reset the blocks to free a player stuck at a
        // corner.
        if (solution1 == 1 && solution2 == 1 && solution3 == 1) //essentially if the ray and block resulys broke around the corner the raycasts detects and the below solution magically fixes the problem in most cases.
        {
            Reset();
        }

        //rays to detect corners around the player and not changing the velocity when colliding. Basically the minecraft thing happening when jumping at the corners

        Vector3 cornerOffset1 = new Vector3(0, -0.5f, 0);
        // Normalized (2,-0.5) is about (0.97,-0.24), roughly 14° below horizontal, cast from half
        // a unit below centre.
        Vector3 cornerDirection1 = new Vector3(2, -0.5f, 0).normalized;
        RaycastHit corner1;

        if (Physics.Raycast(transform.position + cornerOffset1, cornerDirection1, out corner1, 0.5f))
        {
            Debug.DrawLine(transform.position + cornerOffset1, corner1.point, Color.yellow, 1.0f);
            rightblock2 = 1;
        }
        else
        {
            rightblock2 = 0;
        }
        //right down corner raycast   !!!  BX!  !!!

        Vector3 cornerOffset2 = new Vector3(0, -0.5f, 0);
        Vector3 cornerDirection2 = new Vector3(-2, -0.5f, 0).normalized;
        RaycastHit corner2;

        if (Physics.Raycast(transform.position + cornerOffset2, cornerDirection2, out corner2, 0.5f))
        {
            Debug.DrawLine(transform.position + cornerOffset2, corner2.point, Color.blue, 1.0f);
            leftblock2 = 1;
        }
        else
        {
            leftblock2 = 0;
        }

        //left down corner raycast	  !!!  BX2  !!!

        Vector3 cornerOffset3 = new Vector3(0, 0.5f, 0);
        Vector3 cornerDirection3 = new Vector3(2, 0.5f, 0).normalized;
        RaycastHit corner3;

        if (Physics.Raycast(transform.position + cornerOffset3, cornerDirection3, out corner3, 0.5f))
        {
            Debug.DrawLine(transform.position + cornerOffset3, corner3.point, Color.green, 1.0f);
            // Either right corner ray can set rightblock2; a miss here clears it only when the
            // lower ray missed too. leftblock2 works the same way.
            rightblock2 = 1;
        }
        else if (corner1.collider == null)
        {
            rightblock2 = 0;
        }

        //right up corner raycast    !!!  BX3  !!!

        Vector3 cornerOffset4 = new Vector3(0, 0.5f, 0);
        Vector3 cornerDirection4 = new Vector3(-2, 0.5f, 0).normalized;
        RaycastHit corner4;

        if (Physics.Raycast(transform.position + cornerOffset4, cornerDirection4, out corner4, 0.5f))
        {
            Debug.DrawLine(transform.position + cornerOffset4, corner4.point, Color.cyan, 1.0f);
            leftblock2 = 1;
        }
        else if (corner2.collider == null)
        {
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

        // A walljump needs the full 2, about 1.11 s after the last one.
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
        // Reset frees both wall blocks so the player can move again after jumping off a wall.
        Reset();
        cornerhit = 0;
    }

    public virtual void OnCollisionStay(Collision collision) //keep jumping when player keeps touching the ground
    {
        // Automatic hops run only while idlejump is 0, meaning not blocked by a wall or airborne.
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
        idlejump = 0;

        solution1 = 0;
        solution2 = 0;
        solution3 = 0;
        //solution 4-6 are broken corner fixes that doesn't work currently, they are from the time when i used to think they were good

        print("reset");
    }
}
