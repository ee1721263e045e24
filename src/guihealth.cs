/*
 * Shows the shared player health number in this object's GUI text every frame.
 */
using UnityEngine;

public class guihealth : MonoBehaviour
{
    public void Start()
    {
    }

    public void Update() => guiText.text = playerhealth.phealth.ToString();
}
