/*
 * Counts trigger entries, caps the count at 3 and saves it under frogtalksave. When the one
 * entering is the player, it sends frogtalk the message for that count: Dotext, then Dotext2, then
 * Dotext3 on every later entry.
 */
using UnityEngine;

public class frogtrigger : MonoBehaviour
{
    public int counter;
    public void Awake() => counter = PlayerPrefs.GetInt("frogtalksave");
    
    public void OnTriggerEnter(Collider other)
    {
        // The count goes up for any collider before the tag check, and the saved value carries
        // over to later loads.
        counter++;
        if (counter >= 3)
        {
            counter = 3;
        }
                PlayerPrefs.SetInt("frogtalksave",counter);
        
        if (other.gameObject.CompareTag("Player") && counter == 1)
        {
            var Frog = GameObject.Find("frogtalk");
            Frog.SendMessage("Dotext");
        }
        if (other.gameObject.CompareTag("Player") && counter == 2)
        {
            var Frog = GameObject.Find("frogtalk");
            Frog.SendMessage("Dotext2");
        }
        if (other.gameObject.CompareTag("Player") && counter == 3)
        {
            var Frog = GameObject.Find("frogtalk");
            Frog.SendMessage("Dotext3");
        }
    }
}
