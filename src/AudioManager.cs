/*
 * Plays voice-over clips one at a time through the single sourceVO, and plays named sound effects.
 * Callers add clips with PlayQueuedVO. A looping coroutine started in Start plays the head of
 * QueuedVO, waits for its length, then removes it. Passing interrupt empties the queue and raises
 * doInterruptQueue, which makes the loop stop sourceVO and signal the lip-sync coroutine through
 * doInterruptMouthAnimation. While a clip plays, PlayVOWithMouthAnimation reads its spectrum and
 * swaps between the open-mouth and closed-mouth objects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public AudioSource sourceVO;

    /// <summary>
    /// The scene managers fetch the AudioSource component of these objects and pass it in; only its
    /// clip and volume are copied onto sourceVO.
    /// </summary>
    public GameObject BP01;
    public GameObject BP02;
    public GameObject BP03;
    public GameObject BP04;
    public GameObject BP05;
    public GameObject BP06;
    public GameObject BP07;
    public GameObject BP08;
    public GameObject BP09;
    public GameObject BP10;
    public GameObject BP11;
    public GameObject BP12;
    public GameObject BP13;
    public GameObject BP14;
    public GameObject BP15;
    public GameObject BP16;
    public GameObject BP17;
    public GameObject BP18;
    public GameObject BP19;
    public GameObject BP20;
    public GameObject BP21;
    public GameObject BP22;
    public GameObject BP23;



    private List<AudioSource> QueuedVO;

    public float mouthOpenThreshold;
    public GameObject mouthOpenGO;
    public GameObject mouthClosedGO;

    public bool doInterruptQueue;
    bool doInterruptMouthAnimation;

    void Start ()
    {
        QueuedVO = new List<AudioSource>();
        StartCoroutine(HandleQueuedVO());

    }

    public void ClearVOQueue ()
    {
        Debug.Log("Clearing VO Queue!!");
        if ( QueuedVO.Count > 0 )
        {
            Debug.Log("Interrupting Queue");
            // The flag is raised only when something is queued; with an empty queue the loop is
            // not waiting on a clip, so there is nothing to cut off.
            doInterruptQueue = true;
        }
        for( int i = QueuedVO.Count - 1; i >= 0; i-- )
        {
            QueuedVO.RemoveAt(i);
        }
    }

    public static void PlayFX( string s )
    {
        GameObject obj = GameObject.Find(s);
        if ( obj != null )
        {
            AudioSource source = obj.GetComponent<AudioSource>();
            source.Play();
        }
        else
        {
            Debug.Log("Could not find " + s);
        }
    }

    public void PlayQueuedVO ( AudioSource vo, bool interrupt = false  )
    {
        if ( interrupt )
        {
            ClearVOQueue();            
        }
        QueuedVO.Add(vo);
    }

    IEnumerator HandleQueuedVO()
    {
        while(true)
        {
            if ( QueuedVO.Count > 0 )
            {
                // PlayVO returns 0 for a missing clip, so the wait below ends at once and the
                // entry is dropped.
                float timeToEnd = Time.time + PlayVO(QueuedVO[0]);
                while( Time.time < timeToEnd && !doInterruptQueue )
                {
                    yield return new WaitForSeconds(0.1f);
                }
                if ( doInterruptQueue )
                {
                    sourceVO.Stop();
                    doInterruptMouthAnimation = true;
                }
                // On an interrupt the head is not removed, because ClearVOQueue already emptied
                // the list and PlayQueuedVO then put the new clip at index 0, which plays on the
                // next pass.
                if ( !doInterruptQueue )
                {
                    QueuedVO.RemoveAt(0);
                }
                doInterruptQueue = false;
            }
            yield return new WaitForSeconds(0.1f);
        }
    }

    public float PlayVO( AudioSource vo )
    {        
        sourceVO.Stop();
        if (    vo != null &&
                vo.clip != null )
        {
            sourceVO.volume = vo.volume;
            sourceVO.clip = vo.clip;
            // The mouth interrupt is cleared only when the next clip starts, so the interrupted
            // clip's mouth coroutine has seen it and stopped.
            doInterruptMouthAnimation = false;
            StartCoroutine(PlayVOWithMouthAnimation(vo));

            return sourceVO.clip.length;
        }
        else
        {
            Debug.Log("ERROR!!!!: illegal audio clip!!!!");
         
        }
        return 0;
    }

    IEnumerator PlayVOWithMouthAnimation( AudioSource vo )
    {
        sourceVO.Play();
        float timeToEnd = Time.time;
        if ( sourceVO != null && sourceVO.clip != null )
        {
            timeToEnd += sourceVO.clip.length; 
        }
        while( Time.time < timeToEnd && !doInterruptMouthAnimation )
        {
            float[] spectrum = new float[64];
            sourceVO.GetSpectrumData(spectrum, 0, FFTWindow.Rectangular);

            float avg = 0;
            // Bins 1 to 62 are summed, leaving out the first and last of the 64, and divided by
            // that count of 62 to give the mean compared with mouthOpenThreshold.
            for ( int i = 1; i < 63; i++ )
            {
                avg += spectrum[i];
            }
            avg /= 62;

            if ( avg > mouthOpenThreshold && !doInterruptMouthAnimation )
            {
                mouthOpenGO.SetActive(true);
                mouthClosedGO.SetActive(false);
            }
            else
            {
                mouthOpenGO.SetActive(false);
                mouthClosedGO.SetActive(true);
            }                
            yield return new WaitForSeconds(0.01f);
        }
        if ( doInterruptMouthAnimation )
        {
            sourceVO.Stop();
            mouthOpenGO.SetActive(false);
            mouthClosedGO.SetActive(true);
            doInterruptMouthAnimation = false;
        }
    }
}
