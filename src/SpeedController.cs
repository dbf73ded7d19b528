/*
 * A debug speed control: q halves and w doubles Time.timeScale, and s.pitch is set to the same
 * factor so that clip keeps pace.
 */
using UnityEngine;

public class SpeedController : MonoBehaviour
{
    public float Speed;
    public AudioSource s;
    void Start ()
    {

    }

    void Update ()
    {
        Speed = Time.timeScale;
        if (Input.GetKeyDown("q"))
        {
            Time.timeScale = Time.timeScale / 2;
            s.pitch = Time.timeScale;
        }
        if (Input.GetKeyDown("w") )
        {
            Time.timeScale = Time.timeScale *2;
            s.pitch = Time.timeScale;
        }


    }

}
