using UnityEngine;

public class cameracontroller : MonoBehaviour {
	public Transform car;
	public float distance;					//camera distance from car
	public float dampingheight;
	public float dampingrot;
	public float defaultfov;
	public float zoomratio;
	public float height;
	private Vector3 rotationvector;

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	//smooth-follow-ish script
	void LateUpdate ()
	{
		//calculate camera position
		float wantedheight = car.transform.position.y + height;
		float wantedrot = rotationvector.y;
		float dheight = transform.position.y;
		float drot = transform.eulerAngles.y;
		dheight = Mathf.Lerp (dheight, wantedheight, dampingheight * Time.deltaTime);
		drot = Mathf.LerpAngle (drot, wantedrot, dampingrot * Time.deltaTime);
		Quaternion rotation = Quaternion.Euler (0, drot, 0);
		transform.position = car.position;
		
		transform.position -= rotation * Vector3.forward * distance;
		// Height comes only from the damped value and replaces the offset's y.
		transform.position = new Vector3 (transform.position.x, dheight, transform.position.z);

		transform.LookAt (car);

	}

	void FixedUpdate ()
	{
		//change rotationvector for smooth followcam follow, keep it while reversing
		Vector3 localvelocity = car.InverseTransformDirection (car.rigidbody.velocity);
		// Below -2.5 local forward speed the car counts as reversing, so the old yaw is kept and
		// the camera stays behind.
		if (localvelocity.z < -2.5f) {
		} else {
			rotationvector = car.eulerAngles;
		}


		float carSpeed = car.rigidbody.velocity.magnitude;
		// Speed widens the view: fov 60, ratio 0.5 and speed 20 give 70.
		camera.fieldOfView = defaultfov + carSpeed * zoomratio;
	}
}
