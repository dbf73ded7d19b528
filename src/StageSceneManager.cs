/*
 * Plays the click sound for stage-scene hits whose collider name contains Button or BackArrowBlue.
 * Every collider along the ray is checked, so overlapping ones each play a click. The AudioManager
 * reference is cached in Start, while the click goes through the static PlayFX, which looks the
 * sound object up by name.
 */
using UnityEngine;
using System.Linq;

public class StageSceneManager : MonoBehaviour
{
    public GameObject audioManagerGO;
    public static AudioManager audioManager;

    void Start ()
    {
        audioManager = audioManagerGO.GetComponent<AudioManager>();
    }

    void HandleStageUI()
    {
        if ( Input.GetMouseButtonDown(0) ||
             Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began )
        {
			Vector2 touchPosition = Input.touchCount > 0 ? Input.GetTouch (0).position : (Vector2)Input.mousePosition;
            Ray ray = Camera.main.ScreenPointToRay( touchPosition );
            RaycastHit[] hitList = Physics.RaycastAll(ray, 100.0f);

            for( int i = 0; i < hitList.Length; i++)
            {
                string name = hitList[i].collider.name;
                if ( name.Contains("Button") || name.Contains("BackArrowBlue") )
                {
                    AudioManager.PlayFX("BlockClick");
                }
            }
        }
    }

    void Update ()
    {
        HandleStageUI();
    }
}
