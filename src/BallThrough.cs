/*
 * Launches a ball prefab from the Spots transform on mouse release once GameState says the game
 * has started and a throw is allowed. Launch speed is the Speedcontroller base plus extra for how
 * far the thrower stands from InitialPosX and InitialPosZ. Each throw clears TimeThroughBall,
 * BarMoving and PlayerToDestination. When scored is set or landings reaches four, the thrower
 * jumps to a random spot and landings restarts at zero.
 */
using UnityEngine;


public class BallThrough : MonoBehaviour {
 
    public float speed = 7.5f;
    public GameObject player;
    public GameObject Spots;
    public Rigidbody[] Balls;
    int NextBall;

    public float InitialPosZ = 6;
    public float ConstSpeedX;
    public float ConstSpeedZ;
    public float PlayerPosX;
    public float PlayerPosY;
    public float PlayerPosZ;
    public float InitialPosX;
    public float DiffPosValueZ;
    public float DiffPosValueX;
    public float FinalSpeedZ;
    public float FinalSpeedX;
    public float FinalSpeed;
    public static bool scored;
    public int numcount;

    
    // Use this for initialization

    private void Start()
    {
        GameState.TimeThroughBall = true;
    }
    void Update()
    {
        numcount = GameState.landings;
       
        // Overwritten every frame, so the inspector default of 7.5 never reaches a throw.
        speed = Speedcontroller.speedcount;
        // landings is reset inside playerRandonPos, so the move happens once per four floor hits.
        if (scored || GameState.landings >= 4)
         {             
            playerRandonPos();
            scored = false;             
         }

        if (Input.GetMouseButtonUp(0) && GameState.TimeThroughBall && GameState.GameStart)
        {
            
            BallInstantiate();
            
        }

    }
    public void BallThroughPower()
    {
        

        DiffPosValueZ = player.transform.position.z - InitialPosZ;
        DiffPosValueX = player.transform.position.x - InitialPosX;                         
        // Only the X offset is made absolute; Z keeps its sign, so standing nearer than
        // InitialPosZ slows the throw.
        if (DiffPosValueX < 0)
        {
            DiffPosValueX = DiffPosValueX * -1;
        }
        

        FinalSpeedZ = DiffPosValueZ / ConstSpeedZ;
        // Example: speed 7.5, thrower at x=2, z=8, InitialPosX 0, ConstSpeedX 1, ConstSpeedZ 2
        // gives 7.5 + 0.4 + 1, so FinalSpeed is 8.9.
        FinalSpeedX = DiffPosValueX / ConstSpeedX/5;
        FinalSpeed = speed + FinalSpeedX +FinalSpeedZ;
        
    }
    void playerRandonPos()
    {       
            PlayerPosX = Random.Range(-4f, 4f);
            PlayerPosZ = Random.Range(5f, 8f);
            player.transform.position = new Vector3(PlayerPosX, 0.89f, PlayerPosZ);
            GameState.landings = 0;
    }
    public void BallInstantiate()
    {
        GameState.BarMoving = false;
       
        GameState.PlayerToDestination = false;

        BallThroughPower();
        GameState.TimeThroughBall = false;
        Rigidbody clone;
        clone = Instantiate(Balls[NextBall], Spots.transform.position, Spots.transform.rotation);
        clone.velocity = clone.transform.forward * FinalSpeed;
        // NextBall wraps at six, so Balls must hold at least six rigidbodies.
        NextBall++;
        if(NextBall >= 6)
        {
            NextBall = 0;        
        }
        if(GameState.landings >= 4)
        {
            GameState.landings = 0;

        }
    }

}
