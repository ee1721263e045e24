using UnityEngine;

[System.Serializable]
public class backup : MonoBehaviour
{
    public float cooldown; //cooldown setting
    [System.NonSerialized]
    public static int can;
    public float cooldown2;

    public virtual void Awake() //called before game starts
    {
        cooldown = 0; //cooldown setting
        cooldown2 = 0;
        can = 0;
    }

    public virtual void Update() //called every frame
    {
        // Rising 1.8 per second, it reaches the cap of 2 about 1.11 s after a walljump.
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

        // Rising 10 per second, it refills in 0.2 s, which sets the automatic hop rate.
        cooldown2 += 10f * Time.deltaTime;
        if (cooldown2 <= 0)
            cooldown2 = 0;
        if (cooldown2 >= 2)
            cooldown2 = 2;

        // Exact equality holds because the clamp above assigns exactly 2.
        if (Input.GetKeyDown("space") && cooldown == 2) //player walljumps only when cooldown is exactly 2
            jump2();
    }

    public virtual void jump()
    {
        // The rigidbody and constantForce shorthands need those components on this object.
        rigidbody.AddForce(Vector3.up * 120); //adds force, so player jumps
        cooldown2 = 0;
    }

    public virtual void jump2()
    {
        rigidbody.AddForce(Vector3.up * 240); //adds force, so player walljumps
        cooldown = 0;
        can = 0;
    }

    public virtual void OnCollisionStay(Collision collision) //keep jumping when player keeps touching the ground
    {
        // While touching anything, this hops every time cooldown2 refills, about every 0.2 s.
        if (cooldown2 == 2)
            jump();

        RaycastHit wallHit;

        // A wall within 0.5 on either side pushes the body away each physics contact.
        if (Physics.Raycast(transform.position, -Vector3.right, out wallHit, 0.5f)) //push away from a wall on the left
            rigidbody.AddForce(Vector3.right * 100);

        if (Physics.Raycast(transform.position, Vector3.right, out wallHit, 0.5f)) //push away from a wall on the right
            rigidbody.AddForce(Vector3.right * -100);
    }

    public virtual void FixedUpdate()
    {
        if (Input.GetKey(KeyCode.D)) //this is to make play stop in place like in old games when pressing opposite buttons
        {
            // Force stays set while its key is held and is zeroed once that key is up, also when the
            // release came in a frame with no physics step.
            constantForce.relativeForce = new Vector3(5, 0, 0);
        }
        if (Input.GetKey(KeyCode.A))
        {
            constantForce.relativeForce = new Vector3(-5, 0, 0);
        }
        if (!Input.GetKey(KeyCode.A) && constantForce.relativeForce.x < 0)
        {
            constantForce.relativeForce = new Vector3(0, 0, 0);
        }
        if (!Input.GetKey(KeyCode.D) && constantForce.relativeForce.x > 0)
        {
            constantForce.relativeForce = new Vector3(0, 0, 0);
        }
    }
}
