/*
 * Casts a ray each frame from the mouse through the main camera, up to 100 units, and changes
 * carMovement.speed by the hit tag: acc raises it, brake cuts it and applies the handbrake
 * friction, and any other hit resets it to 20.
 */
using UnityEngine;

public class planesraycast : MonoBehaviour {
	public movement carMovement;
	
	// Update is called once per frame
	void Update () {

		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit;
		
		
		if (Physics.Raycast(ray, out hit, 100)) {

			Debug.DrawLine(ray.origin, hit.point);
			if(hit.collider.tag == "acc") {

				if(carMovement.speed<0) {
					carMovement.speed = carMovement.speed + 3.0f;
				}
				else if(carMovement.speed > 0) {
					// Forward speed rises by 1.2 per frame and is capped at 320.
					carMovement.speed = Mathf.Min(carMovement.speed + 1.2f, 320f);
				}
				else {
					// Speed at 0 starts at 20.
					carMovement.speed = 20f;
				}
			}

			else if (hit.collider.tag == "brake"){

				if(carMovement.speed > 10) {
					// Above 10 the speed drops to a fifth, so 50 becomes 10.
					carMovement.speed = carMovement.speed * 0.2f;
					carMovement.FLWheelCol.brakeTorque = carMovement.spaceBarTorque;
					carMovement.FRWheelCol.brakeTorque = carMovement.spaceBarTorque;
					carMovement.FLWheelCol.motorTorque = 0;
					carMovement.FRWheelCol.motorTorque = 0;
				}
				else if(carMovement.speed < -5) {
					carMovement.speed = carMovement.speed + 0.2f;
				}

				carMovement.CarSuspension();
			}

			else {
				carMovement.speed = 20f;

			}
			
			
			
		}
	}
}
