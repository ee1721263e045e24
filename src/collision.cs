/*
 * Prints the contact state of the CharacterController on this object every frame, using the flags
 * left by its most recent Move.
 */
using UnityEngine;

public class collision: MonoBehaviour
{
	
	void Update () 
	{
	
		CharacterController controller = (CharacterController) GetComponent(typeof(CharacterController));
			
		if( controller.collisionFlags == CollisionFlags.None )
		print("Free floating!");
			
		// Masked tests match any mix of flags, while equality tests need that flag alone, so Sides
		// plus Below prints both Touching lines and neither Only line.
		if( (controller.collisionFlags & CollisionFlags.Sides) != 0 )
		print("Touching sides!");
			
		if( controller.collisionFlags == CollisionFlags.Sides )
		print("Only touching sides, nothing else!");

		if( (controller.collisionFlags & CollisionFlags.Above) != 0 )
		print("Touching ceiling!");
			
		if( controller.collisionFlags == CollisionFlags.Above )
		print("Only touching Ceiling, nothing else!");
			
		if( (controller.collisionFlags & CollisionFlags.Below) != 0 )
		print("Touching ground!");
			
		if( controller.collisionFlags == CollisionFlags.Below )
		print("Only touching ground, nothing else!");	
			
		}
	
}
