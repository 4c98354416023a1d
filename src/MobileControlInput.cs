/*
 * Polls touch zones each frame and turns them into player actions. The zone indices below pick
 * which zone of the TouchController drives each action. Gravity flips and drops fire once per tap
 * or press, boost applies on every frame the zone is held, and pause simulates an Escape key
 * press. Players are looked up by tag on each action rather than cached.
 */
using UnityEngine;

public class MobileControlInput : MonoBehaviour 
{
	public TouchController ctrl; // Drag in inspector from your Touch Controller

	
	public const int ZONE_JUMP 	= 0;
	public const int ZONE_GRAVITY 	= 1;
	public const int ZONE_SPECIAL 	= 2;
	public const int ZONE_DROP 	= 3;
    public const int ZONE_BOOST    = 4;
    public const int ZONE_PAUSE    = 5;


    void Update () 
	{
		// With no controller assigned, the script does nothing.
		if (ctrl != null)
		{
			TouchZone jump 		= ctrl.GetZone(ZONE_JUMP);
			TouchZone gravity 	= ctrl.GetZone(ZONE_GRAVITY);
			TouchZone special 	= ctrl.GetZone(ZONE_SPECIAL);
			TouchZone drop 		= ctrl.GetZone(ZONE_DROP);
			TouchZone boost 	= ctrl.GetZone(ZONE_BOOST);
            TouchZone pause     = ctrl.GetZone(ZONE_PAUSE);
			

            // Get all players in the scene that are tagged Player so when they are dynamically instantiated they are included
                                    
			// Gravity Switcher simple control
			if(gravity.JustTapped())
            {
                GameObject[] playerObject = GameObject.FindGameObjectsWithTag("Player");
                foreach (GameObject player in playerObject)
                {
                    player.gameObject.GetComponent<PlayerMovement>().gravity();
                }
            }
			
			// Drop Fall control
			
			if(special.JustUniPressed())
			{
				special.GetUniStartPos();

                GameObject[] playerObject = GameObject.FindGameObjectsWithTag("Player");
                foreach (GameObject player in playerObject)
                {
                    player.gameObject.GetComponent<PlayerMovement>().StartDrop();
                }
            }
							
			// Drop Fall control 2

			if(drop.JustTapped())
			{
				drop.GetTapPos();

                // The drop zone and the special zone both lead to StartDrop, one by tap and the
                // other by press.
                GameObject[] playerObject = GameObject.FindGameObjectsWithTag("Player");
                foreach (GameObject player in playerObject)
                {
                    player.gameObject.GetComponent<PlayerMovement>().StartDrop();
                }
            }
							

            // Boost control
			if(boost.UniPressed())
			{
				boost.GetMultiTouchDuration();
				boost.GetMultiPos();
				boost.GetMultiDragDelta();
				boost.GetMultiDragDelta(true);

                // UniPressed is true while held, unlike the Just variants above, so boost is set
                // on every frame of the hold; this script never sets it back to false.
                GameObject[] playerObject = GameObject.FindGameObjectsWithTag("Player");
                foreach (GameObject player in playerObject)
                {
                    player.gameObject.GetComponent<PlayerMovement>().boost = true;
                }
            }

            // Pause the game, same as pressing ESC
            if(pause.JustUniPressed())
            {
                pause.GetUniStartPos();

                WindowsInput.InputSimulator.SimulateKeyPress(WindowsInput.VirtualKeyCode.ESCAPE);
            }

        }
	}
}
