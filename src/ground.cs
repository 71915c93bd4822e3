/*
 * When a tagged ball hits the ground, destroys one other object found by a paired tag: Ball and
 * Ball3 remove each other, as do Ball1 and Ball4, and Ball2 and FireBall.
 */
using UnityEngine;

public class ground : MonoBehaviour
{
    void Start()
    {
        
    }

    public void OnCollisionEnter(Collision collision)
    {

        if (collision.transform.tag == "Ball")
        {

            // FindWithTag picks one active object with the tag, so at most one object is removed
            // per collision.
            Destroy(GameObject.FindWithTag("Ball3"));
            

        } else if (collision.transform.tag == "Ball1")
        {

            Destroy(GameObject.FindWithTag("Ball4"));


        }
        else if (collision.transform.tag == "Ball2")
        {

            Destroy(GameObject.FindWithTag("FireBall"));


        }
        else if (collision.transform.tag == "Ball3")
        {

            Destroy(GameObject.FindWithTag("Ball"));
            

        }
        else if (collision.transform.tag == "Ball4")
        {

            Destroy(GameObject.FindWithTag("Ball1"));


        }
        else if (collision.transform.tag == "FireBall")
        {

            Destroy(GameObject.FindWithTag("Ball2"));


        }






    }




}
