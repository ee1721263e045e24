/*
 * Entering this trigger turns the player's hit colour on and takes one health point without going
 * below 0; leaving it turns the colour off.
 */
using UnityEngine;

public class projectiledeath : MonoBehaviour
{
    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            hitcolor.hcoloron = 1;
            Plhealth();
        }
    }
    public void OnTriggerExit(Collider other)
    {

        if (other.gameObject.CompareTag("Player"))
        hitcolor.hcoloron = 0;
    }
	public void Plhealth()
	{
		if (playerhealth.phealth>=1)playerhealth.phealth--;
	}
}
