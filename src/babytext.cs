using UnityEngine;
using System.Collections;

[System.Serializable]
public class babytext : MonoBehaviour
{
    public Transform prefab;
    public int counter = 0;

    public virtual void Start()
    {
        DOT();
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
            StartCoroutine(DOT2());
    }

    public virtual void DOT()
    {
        ((TextMesh)this.GetComponent(typeof(TextMesh))).text = "thats my strawberry";
    }

    public virtual IEnumerator DOT2()
    {
        // Counter makes the reaction happen only once; it is set before the 2 second wait,
        // so a second entry during the wait does nothing.
        if (counter == 0)
        {
            counter = 1;
            ((TextMesh)this.GetComponent(typeof(TextMesh))).text = "NOOOOOO!!!";
            this.transform.rotation = Quaternion.identity;
            // The prefab spawns 1.6 units along world x, since rotation was just reset to
            // identity.
            Vector3 distance = new Vector3(1.6F, 0, 0);
            Instantiate(prefab, this.transform.position + distance, this.transform.rotation);

            yield return new WaitForSeconds(2);

            ((TextMesh)this.GetComponent(typeof(TextMesh))).text = "sniff sniff";
        }
    }
}
