/*
 * Each M press sends the next of four switch messages, by name, to the Main Camera object.
 */
using UnityEngine;

[System.Serializable]
public class audioswitchtemp : MonoBehaviour
{
    public int counter = 0;

    // Update is called once per frame
    public virtual void Update()
    {

        // After the fourth press counter is 4; it resets here on the next frame, before any
        // further press is read.
        if (counter == 4)
            counter = 0;


        if (Input.GetKeyDown(KeyCode.M))
        {
            SendM();
            counter++;
        }
    }

    public virtual void SendM()
    {
        GameObject camera1 = GameObject.Find("Main Camera");

        if (counter == 0)
            camera1.SendMessage("Switch");
        if (counter == 1)
            camera1.SendMessage("Switch2");
        if (counter == 2)
            camera1.SendMessage("Switch3");
        if (counter == 3)
            camera1.SendMessage("Switch4");
    }
}
