/*
 * Each clickable menu object carries this script, and OnClick uses the object's own name to pick a
 * scene to load or to quit; unlisted names do nothing.
 */
using UnityEngine;

public class Menu : MonoBehaviour {

	void OnEnable() {
	}

	// Use this for initialization
	void Start () {

	}

	void OnClick()
	{

		if (transform.name == "play"){
			Application.LoadLevel("carsnow 3");
		}

		else if (transform.name == "credit") {
			Application.LoadLevel("credit");
		}

		else if (transform.name == "help") {
			Application.LoadLevel("help");
		}

		else if (transform.name == "exit") {
			Application.Quit();
		}

		else if (transform.name == "moregames") {
			Application.LoadLevel("credit");
		}

	}

}
