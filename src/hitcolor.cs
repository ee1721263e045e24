/*
 * Tints this object's material red while the shared hcoloron flag is 1 and mid-grey while it is 0,
 * reapplying the colour every frame.
 */
using UnityEngine;

public class hitcolor : MonoBehaviour
{
    [System.NonSerialized]
    public static int hcoloron;
    public void Start()
    {
    }
    public void Update()
    {
        if (hcoloron == 1)renderer. material.color = Color.red;
        if (hcoloron == 0)renderer. material.color = new Color(0.5f, 0.5f, 0.5f, 1);
    }
    /// <summary>
    /// Redc and Original set the same colours directly, but Update replaces them on the next frame
    /// while hcoloron is 0 or 1.
    /// </summary>
    public void Redc() => renderer.material.color = Color.red;
    public void Original() => renderer.material.color = new Color(0.5f, 0.5f, 0.5f, 1);}
