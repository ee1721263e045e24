using UnityEngine;

/// <summary>
/// The frog's hints, sent by frogtrigger on the Player's first, second and third entry.
/// </summary>
[System.Serializable]
public class frogtalk : MonoBehaviour
{
    public virtual void Dotext()
    {
        ((TextMesh)this.GetComponent(typeof(TextMesh))).text = "A and D to walk, hold space to hop higher";
    }

    public virtual void Dotext2()
    {
        ((TextMesh)this.GetComponent(typeof(TextMesh))).text = "the dragon key opens the portal cages";
    }

    public virtual void Dotext3()
    {
        ((TextMesh)this.GetComponent(typeof(TextMesh))).text = "collect the food";
    }
}
