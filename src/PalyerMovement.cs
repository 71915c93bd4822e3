using UnityEngine;

public class PalyerMovement : MonoBehaviour {
    public Transform PlayerDestination;

    public float step;
    public Transform Player;

	// Use this for initialization
	void Start () {
       
	}
	
	// Update is called once per frame
	void Update () {
        if (GameState.PlayerToDestination == true)
        {
            // step is units per second; MoveTowards stops at the destination without overshooting.
            Player.position = Vector3.MoveTowards(Player.position, PlayerDestination.position, step * Time.deltaTime);
        }
	}
}
