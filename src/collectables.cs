using UnityEngine;

public class collectables : MonoBehaviour
{
    /// <summary>
    /// The food total, shared like playerhealth's health; Start takes it from the save.
    /// </summary>
    public static int food;
    public void Start() => food = PlayerPrefs.GetInt("foodsave");

    public void Update() => guiText.text = food.ToString();
}
