/*
 * Passes the given sound-effect object name through to AudioManager.PlayFX.
 */
using UnityEngine;

public class EventsScript : MonoBehaviour
{
    private void PlaySFX(string v)
    {
        AudioManager.PlayFX( v );
    }
}
