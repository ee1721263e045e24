using UnityEngine;

/// <summary>
/// Empty hooks; this component has no effect.
/// </summary>
[System.Serializable]
public class sounds : MonoBehaviour
{
    // Use this for initialization
    public virtual void Start()
    {
    }

    // Update is called once per frame
    public virtual void Update()
    {
    }
}
