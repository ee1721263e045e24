/*
 * Once shared health reaches 0, disables Pandamove on this object, waits 3 seconds, then sets
 * spawn's death flag and destroys the player.
 */
using UnityEngine;
using System.Collections;

public class killplayer : MonoBehaviour
{
    public void Start()
    {
    }

    public void Update()
    {
        if (playerhealth.phealth == 0)
        {
            StartCoroutine(Kill());
        }
    }
    public IEnumerator Kill()
    {
        (GetComponent(typeof(Pandamove)) as Pandamove).enabled = false;
        yield return new WaitForSeconds(3);
        spawn.death = true;
        Destroy(gameObject);
    }
}
