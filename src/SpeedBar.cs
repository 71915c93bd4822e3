/*
 * Swings an arrow back and forth along x between two limits while the game runs, and keeps a
 * static value that shrinks as the arrow moves up and grows as it moves down.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class SpeedBar : MonoBehaviour
{
   

    public Transform Arrow;

    private float Movement = 5F;
    private bool move = true;
    private float barleft = 0.55f;
    private float barright = -0.5f;
    private float speedcount = 0.15f;


    private void Start()
    {

        GameState.BarMoving = true;
    }



    private void FixedUpdate()
    {
       

        if (GameState.BarMoving == true && UIManager.timerRunning == true && GameState.GameStart == true)
        {

            BarSpeed();

        }
    }


    private void BarSpeed()
    {

        // barleft is the upper x limit and barright the lower one; move flips at each limit so the
        // arrow reverses.
        if (Arrow.transform.position.x <= barleft && move == true)
        {
            Arrow.transform.Translate(Movement * Time.deltaTime * 0.2f, 0, 0);


            // Changes by 1.5 per second of travel (0.15 × 10 × deltaTime).
            SpeedCoundDown -= speedcount * Time.deltaTime * 10f;

        }

        if (Arrow.transform.position.x >= barleft)
        {
            move = false;
        }

        if (Arrow.transform.position.x >= barright && move == false)
        {
            Arrow.transform.Translate(-Movement * Time.deltaTime * 0.2f, 0, 0);

            SpeedCoundDown += speedcount * Time.deltaTime * 10f;

        }

        if (Arrow.transform.position.x <= barright)
        {

            move = true;
        }


    }

    public static float SpeedCoundDown;
}
