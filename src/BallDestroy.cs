using System.Collections.Generic;
using UnityEngine;

public class BallDestroy : MonoBehaviour {
    public AudioSource Audio;
    public AudioClip[] clips;
    private bool landed;
    void Start()
    {
        // clips needs at least three entries: stand, floor and hoop sounds.
        Audio = GetComponent<AudioSource>();
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.transform.tag == "stand")
        {
            Audio.PlayOneShot(clips[0], 1.0f);
        }

    }
  
    public void OnCollisionEnter(Collision collision)
    {
        
       
        // The ball's first floor hit ends the throw: it allows the next throw and counts toward the
        // four that move the thrower. Later bounces only play the sound.
        if (collision.transform.tag == "floor")
        {
            if (!landed)
            {
                landed = true;
                GameState.BarMoving = true;
                GameState.TimeThroughBall = true;
                GameState.landings++;
            }
            Audio.PlayOneShot(clips[1], 1.0f);
        }

        if (collision.transform.tag == "Hoop")
        {
            Audio.PlayOneShot(clips[2], 1.0f);
        }
    }
}
