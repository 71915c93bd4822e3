/*
 * Runs the round: playgame hides the main screen and starts a four-second delay before GameStart
 * lets Timer count CountDownTime down into the rounded GameState.time. When time reaches 0 it
 * shows the game-over screen and halts the timer. The high score follows the points and is saved
 * to PlayerPrefs near the end and in GameOver, which reloads scene 1. FixedUpdate copies the
 * shared values into the text fields.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIManager : MonoBehaviour
{
    


    public Text Points;
    public Text time;
    public Text highScore;
    public Text EndScreenHighscore;
    public Text ScreenHighscore;
    /// <summary>
    /// Public, so an Inspector value can differ from the 100 shown at Start; once Timer runs, the
    /// display follows this value.
    /// </summary>
    public float CountDownTime = 100F;
    public GameObject GameoverScr;
    public GameObject MainScreen;
    public static bool timerRunning;
    private bool timeup;
    public AudioSource Audio;
    public AudioClip[] clips;


    void Start()
    {

        
        GameState.Points = 0;
        GameState.time = 100;
        time.text = "" + GameState.time.ToString() ;
        // Loads the saved best, defaulting to 0 on first run.
        GameState.highscore = PlayerPrefs.GetInt("HighScore", 0);
       
        GameState.GameStart = false;
        
        GameoverScr.SetActive(false);
        timerRunning = true;
        Audio = GetComponent<AudioSource>();
     





    }
    private void Update()
    {
        

        if (GameState.GameStart)
        {

            Timer();

        }

        if (GameState.time == 0)
        {
            GameoverScr.SetActive(true);
            GameState.time = 0;
            // Clearing timerRunning freezes Timer and the speed bar until the scene reloads.
            timerRunning = false;
            GameState.GameStart = false;

        }

        // Uses >= so the high score follows the points live during play.
        if (GameState.Points >= GameState.highscore)
        {
            GameState.highscore = GameState.Points;
        }


        // The rounded time stays 1 for about a second: the sound plays on its first frame, and the
        // save repeats every frame in that span, so points scored in it are kept too.
        if (GameState.time == 1)
        {
            if (!timeup)
            {
                Audio.PlayOneShot(clips[0], 1F);
            }
            timeup = true;
            
            PlayerPrefs.SetInt("HighScore", GameState.highscore);
            PlayerPrefs.Save();
            
           
        }
        if (Input.GetKeyUp(KeyCode.Escape))
        {
           
            
                OVRManager.PlatformUIConfirmQuit();
         
           
        }




    }


    private void FixedUpdate()
    {
        
        
            
        highScore.text = "" + GameState.highscore.ToString();
        
      

        Points.text = "" + GameState.Points.ToString();
        EndScreenHighscore.text = "" + GameState.Points.ToString();
        ScreenHighscore.text = "" + GameState.highscore.ToString();
        time.text = "" + GameState.time.ToString();

    }


    public void GameOver()
    {

     
            GameState.GameStart = false;
            GameState.PlayerToDestination = false;
            // Saves the high score before the scene load so it survives the reload.
            PlayerPrefs.SetInt("HighScore", GameState.highscore);
            PlayerPrefs.Save();
            SceneManager.LoadScene(1);
      

    }

    public void Timer()
    {

        if (timerRunning == true)
        {

            CountDownTime -= Time.deltaTime;



            // Rounding makes time read 0 before the float reaches zero, for example 0.49 rounds to
            // 0, ending the round about half a second early.
            GameState.time = Mathf.RoundToInt(CountDownTime);
        }

       
    }

    public void playgame()
    {

        GameState.PlayerToDestination = true;
        MainScreen.SetActive(false);


        StartCoroutine(timestarter()); 

    }


    public IEnumerator timestarter()
    {


        // Delays GameStart by four seconds of scaled time, so Timer and the speed bar stay idle
        // meanwhile.
        yield return new WaitForSeconds(4);
        GameState.GameStart = true;
    }
}
