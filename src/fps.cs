/*
 * Shows a rough frame rate in a text field, refreshed about every 0.6 seconds from the last
 * frame's deltaTime, or Pause when the time scale isn't 1.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class fps : MonoBehaviour
{
    public Text fpsText; 
  

    IEnumerator Start()
    {
        GUI.depth = 2;
        while (true)
        {



            if (Time.timeScale == 1)
            {
                yield return new WaitForSeconds(0.1f);
                fpsText.text = "FPS :" + Mathf.Round(1 / Time.deltaTime);

            }


          
            else
            {
                fpsText.text = "Pause";
            }

            yield return new WaitForSeconds(0.5f);
        }
    }
}
