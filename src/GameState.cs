/*
 * Holds game-wide values as static fields that other scripts read and write across frames: score,
 * clock and flags.
 */
using UnityEngine;

public class GameState : MonoBehaviour
{
    
    
    public static int time;
    public static int highscore;
    public static bool TimeThroughBall;
    public static bool GameStart;
    public static bool BarMoving;
    public static bool PlayerToDestination;
    public static int landings;

    public static int Points = 0;



}
