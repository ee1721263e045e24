/*
 * Drives a CharacterController: input is read only while grounded, and gravity pulls every frame.
 */
using UnityEngine;


public class move : MonoBehaviour
{
	
	public float speed = 6.0f;
	
	public float jumpSpeed = 8.0f;
	public float gravity = 20.0f;
	private Vector3 moveDirection = Vector3.zero;

    void Update()
    {
       
        
        CharacterController controller = (CharacterController) GetComponent(typeof(CharacterController));
       
        if (controller.isGrounded) 
        {
            moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
            // Turns the input from local into world space, so Vertical moves along the object's
            // forward axis.
            moveDirection = transform.TransformDirection(moveDirection);
            moveDirection *= speed;
           
            // Jumping sets upward speed to jumpSpeed + 5, which is 13 with the default 8; gravity
            // then removes 20 per second.
            if (Input.GetButton ("Jump"))
                moveDirection.y = jumpSpeed + 5;
           
        }
       
        moveDirection.y -= gravity * Time.deltaTime;
        controller.Move(moveDirection * Time.deltaTime);
       
    }
}
