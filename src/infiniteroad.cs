/*
 * Keeps two floor pieces leapfrogging: when this trigger meets a wall-tagged collider under one
 * floor, the other floor is moved 40 units further along z.
 */
using UnityEngine;

public class infiniteroad : MonoBehaviour {

	public GameObject floor1,floor2;

	void OnTriggerEnter(Collider col) 
	{

		if(col.tag == "wall")
		{ 

			if (col.gameObject.transform.parent.gameObject.name == "floor2") {

				Vector3 v = floor1.transform.position;
				v = new Vector3(v.x,v.y,v.z+40);
				floor1.transform.position = v;

			}

			else if (col.gameObject.transform.parent.gameObject.name == "floor1") {

				Vector3 v = floor2.transform.position;
				v = new Vector3(v.x,v.y,v.z+40);
				floor2.transform.position = v;

			}



		}
	}
}
