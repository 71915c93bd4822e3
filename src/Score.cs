/*
 * Awards points when a tagged ball enters this trigger: three for any of the five listed ball
 * tags, five for a fire ball, and each hit sets BallThrough.scored.
 */
using UnityEngine;

public class Score : MonoBehaviour { 


    private void OnTriggerEnter(Collider other)
    {
        balltrigger("Ball", other);
        balltrigger("Ball2", other);
        balltrigger("Ball3", other);
        balltrigger("Ball4", other);
        balltrigger("Ball1", other);

        if (other.transform.tag == "FireBall")
        {
            BallThrough.scored = true;
            GameState.Points += 5;
        }
    }

    

    public void balltrigger(string ballTag, Collider other)
    {
        if (other.transform.tag == ballTag)
        {
            BallThrough.scored = true;
            GameState.Points += 3;
        }
    }

 
}
