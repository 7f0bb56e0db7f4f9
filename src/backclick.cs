using UnityEngine;

public class backclick : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// NGUI sends OnClick to the clicked widget; returns to the menu scene.
	/// </summary>
	void OnClick()
	{
		Application.LoadLevel("menu");
	}
}
