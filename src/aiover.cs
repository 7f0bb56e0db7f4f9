/*
 * Loads the game-over scene when a collider whose parent object is named blackcarr enters this
 * trigger.
 */
using UnityEngine;

public class aiover : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}

	void OnTriggerEnter(Collider col)
	{

		if(col.gameObject.transform.parent.gameObject.name == "blackcarr")  {
			Application.LoadLevel("gameover");

		}
		
	}
	
	
}
