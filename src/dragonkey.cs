using UnityEngine;

public class dragonkey : MonoBehaviour
{
    private int Uwtravel;
    public void Awake()
    {
        // Read only once at load, so a later saved change is not seen here.
        Uwtravel = PlayerPrefs.GetInt("ncreadysave");
    }

    public void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.CompareTag("Player"))
        {
            var P1 = GameObject.Find("portalcage");
            var P2 = GameObject.Find("portalcage2");
            var P3 = GameObject.Find("portalcagefront1");
            var P4 = GameObject.Find("portalcagefront2");
            Destroy(P1);
            Destroy(P2);
            Destroy(P3);
            Destroy(gameObject);
            // The second front cage goes only when the Awake value was 1.
            if (Uwtravel == 1)Destroy(P4);
        }
    }
}
