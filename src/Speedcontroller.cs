/*
 * Sets the static speedcount to a fixed value when this object enters a trigger tagged slow, good
 * or fast; other tags leave it unchanged.
 */
using UnityEngine;

public class Speedcontroller : MonoBehaviour
{

   

    
    void Start()
    {
        
    }

   
    void Update()
    {
        
    }

    public void OnTriggerEnter(Collider other)
    {



        VelocityController(other);

    }




   

    private void VelocityController(Collider other)
    {


        if (other.transform.tag == "slow")
        {
            speedcount = 5.5f;


        }


        if (other.transform.tag == "good")
        {
            speedcount = 7.5f;


        }

        if (other.transform.tag == "fast")
        {
            speedcount = 8.2f;


        }
    }

    /// <summary>
    /// Stays 0 until a tagged trigger is hit.
    /// </summary>
    public static float speedcount;

}
