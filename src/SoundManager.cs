/*
 * Keeps this object's looping music in step with Global.BGM_ON and plays sound effects only when
 * Global.SFX_ON is set.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {  
        this.audio.Play();
    }

    // Update is called once per frame
    void Update()
    {
        if (Global.BGM_ON)
        {
            if (!this.audio.isPlaying)
            {
                this.audio.Play();
            }
        }
        else
        {
            if (this.audio.isPlaying)
            {
                // Pausing rather than stopping lets the music resume where it left off.
                this.audio.Pause();
            }
        }        
    }

    public static void playSFX(AudioSource a, AudioClip ac)
    {
        if (Global.SFX_ON)
        {
            a.PlayOneShot(ac);
        }
    }
}
