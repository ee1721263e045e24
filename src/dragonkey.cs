/*
 * Acts as a key pickup. When the player enters its trigger, it destroys three cage objects found
 * by name and then itself. The fourth cage front is destroyed only if the saved ncreadysave value
 * was 1.
 */
using UnityEngine;

public class dragonkey : MonoBehaviour
{
    private int Uwtravel;
    public void Awake()
    {
        // Read once at load, so changes to the saved value made during play are not seen here.
        Uwtravel = PlayerPrefs.GetInt("ncreadysave");
    }

    public void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.CompareTag("Player"))
        {
            var portalCage = GameObject.Find("portalcage");
            var portalCage2 = GameObject.Find("portalcage2");
            var portalCageFront1 = GameObject.Find("portalcagefront1");
            var portalCageFront2 = GameObject.Find("portalcagefront2");
            Destroy(portalCage);
            Destroy(portalCage2);
            Destroy(portalCageFront1);
            Destroy(gameObject);
            if (Uwtravel == 1)Destroy(portalCageFront2);
        }
    }
}
