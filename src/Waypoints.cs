/*
 * Chains waypoints through next, publishes the flagged one as the static start on Awake, and draws
 * each point and link as editor gizmos.
 */
using UnityEngine;

public class Waypoints : MonoBehaviour {
	public static Waypoints start;
	public Waypoints next;
	public bool isStart = false;

	// Use this for initialization
	void Awake () {
		if (next == null)
			print ("waypoint not connected");

		// If several waypoints are flagged, whichever runs Awake last becomes start.
		if (isStart)
			start = this;
	}

	void OnDrawGizmos() {
		Gizmos.color = Color.red;
		Gizmos.DrawCube (transform.position, new Vector3(1f, 1f, 1f));
		
		if (next != null) {
			Gizmos.color = Color.green;
			Gizmos.DrawLine(transform.position, next.transform.position);
		}
	}
}
