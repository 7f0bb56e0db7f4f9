using UnityEngine;

public class retryclick : MonoBehaviour {

	// Use this for initialization
	void OnEnable () {

	}
	
	void Start () {

	}

	
	/// <summary>
	/// Reloads the same driving scene that Menu's play button opens.
	/// </summary>
	void OnClick()
	{
		Application.LoadLevel("carsnow 3");
	}
}
