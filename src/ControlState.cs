using UnityEngine;

	/// <summary>
	/// Members take the values 0 to 6 in the listed order, so reordering them changes those values.
	/// </summary>
	public enum ControlState
	{
		WaitingForFirstTouch,
		WaitingForSecondTouch,
		MovingCharacter,
		WaitingForMovement,
		ZoomingCamera,
		RotatingCamera,
		
		// Waiting for zero fingers on the touchpad
		WaitingForNoFingers,
	}
