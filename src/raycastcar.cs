using UnityEngine;

public class raycastcar : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
	
		// Casts from the pointer each frame; a building hit triggers nothing.
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit;
		
		
		if (Physics.Raycast(ray, out hit, 100)) {

			if(hit.collider.tag == "building") {
			}
			
			
		}
	}



}
