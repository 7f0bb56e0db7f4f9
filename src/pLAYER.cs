using UnityEngine;

public class pLAYER : MonoBehaviour {

	public GameObject goTrack1;
	public GameObject goTrack2;
	public GameObject ai1;
	public GameObject ai2;
	public GameObject ai3;
	public GameObject ai4;
	public GameObject ai5;
	public GameObject ai6;
	public GameObject waypoints;
	public GameObject coins1;
	public GameObject coins2;
	public GameObject buildings;
	
	Vector3 poss;
	bool isgo;
	int adder1;
	
	/// <summary>
	/// Runs when the player enters a trigger; only colliders tagged "wall" under a parent named
	/// "track1" or "track2" act, each moving the other track piece 2235 units forward on z so the
	/// pieces take turns in front.
	/// </summary>
	void OnTriggerEnter(Collider col)	{
		
		if (col.tag == "wall") {
			if(col.gameObject.transform.parent.gameObject.name == "track2")	{
				// go to track 2
				
				// move track 1 forwards
				Vector3 trackPosition = goTrack1.transform.position;
				// Only z changes, so a piece at z 0 moves to z 2235.
				trackPosition = new Vector3(trackPosition.x, trackPosition.y, trackPosition.z + 2235);
				goTrack1.transform.position = trackPosition;
				// Turns this track's coin set back on after the move.
				coins1.active = true;
			}
			else if(col.gameObject.transform.parent.gameObject.name == "track1")	{
				// go to track 1
				
				// move track 2 forwards
				Vector3 trackPosition = goTrack2.transform.position;
				trackPosition = new Vector3(trackPosition.x, trackPosition.y, trackPosition.z + 2235);
				goTrack2.transform.position = trackPosition;
				coins2.active = true;
			}
		}
	}
}
