using System.Collections.Generic;
using UnityEngine;

public class BallDestroy : MonoBehaviour {
    public AudioSource Audio;
    public AudioClip[] clips;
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
        
       
        // A floor hit ends the throw: it allows the next throw and counts toward the four that
        // move the thrower.
        if (collision.transform.tag == "floor")
        {
            this.tag.Remove(1);
            GameState.BarStop = true;
            GameState.TimeThroughBall = true;
            GameState.num++;
            Audio.PlayOneShot(clips[1], 1.0f);
        }

        if (collision.transform.tag == "Hoop")
        {
            Audio.PlayOneShot(clips[2], 1.0f);
        }
    }
}
