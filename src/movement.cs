/*
 * Drives a four-wheeled car every physics step: FixedUpdate runs keyboard steering, drive torque
 * and brakes, then skid marks, and on Android also tilt steering, which overwrites the front steer
 * angles and rear drive torque set a moment earlier. Steering sensitivity falls from
 * turnSpeedAtMinSpeed toward turnSpeedAtMaxSpeed as body velocity nears speed, a field
 * planesraycast also changes. Holding Jump or C brakes the front wheels and swaps in the friction
 * curves built in Start, and releasing restores the originals. Update shows a value derived from
 * rear-left wheel rpm on a label.
 */
using UnityEngine;

public class movement : MonoBehaviour {

	public GameObject[] pointLight;
	public GameObject speedlabel;
	public float speed;
	/// <summary>
	/// Recomputed in every CarControlls call, so the Android path reads the value from the same
	/// physics step.
	/// </summary>
	private float turnSpeed;
	public float maxSpeed;
	public float decelerateSpeed;
	public float turnSpeedAtMaxSpeed = 1.0f;
	public float turnSpeedAtMinSpeed = 13.0f;
	public float spaceBarTorque = 100.0f;
	/// <summary>
	/// Skid marks are spawned while a rear wheel's sideways stiffness is below this.
	/// </summary>
	public float skidAt = 0.2f;
	/// <summary>
	/// The my pair keeps the rear-left wheel's starting curves, and the car pair holds the same
	/// curves with stiffness replaced by fFric and sFric.
	/// </summary>
	private WheelFrictionCurve myForwardFriction;
	private WheelFrictionCurve mySidewayFriction;
	private WheelFrictionCurve carForwardFriction;
	private WheelFrictionCurve carSidewayFriction;
	public float fFric;
	public float sFric;
	public WheelCollider FLWheelCol, FRWheelCol, RLWheelCol, RRWheelCol;
	public Transform FLWheelMesh, FRWheelMesh, RLWheelMesh, RRWheelMesh;
	public Mesh skidMesh;
	public Material skidMat;
	public AudioClip skidSound;

	void Start()
	{
		// Centre of mass is set in local space, 0.9 units below the body origin and 0.5 forward.
		rigidbody.centerOfMass = new Vector3(0.0f, -0.9f, 0.5f);
		myForwardFriction = RLWheelCol.forwardFriction;
		mySidewayFriction = RLWheelCol.sidewaysFriction;
		// WheelFrictionCurve is a struct, so these are copies and the stiffness changes below do
		// not touch the wheel until CarSuspension assigns them.
		carForwardFriction = RLWheelCol.forwardFriction;
		carSidewayFriction = RLWheelCol.sidewaysFriction;
		carForwardFriction.stiffness = fFric;
		carSidewayFriction.stiffness = sFric;
	}

	void Update ()
	{
		// Shows rpm * 60 / 1000 rounded; for example, 500 rpm reads SPEED:30.
		speedlabel.GetComponent<UILabel>().text = "SPEED:"+Mathf.Round((RLWheelCol.rpm * 60f) / 1000f);
	}

	void FixedUpdate()
	{
			CarControlls();
			SkidMarks();

		if(Application.platform == RuntimePlatform.Android) {
			CarControllsAndroid();
		}
		
		

	}
	
	void CarControllsAndroid()
	{
		RLWheelCol.motorTorque = speed;
		RRWheelCol.motorTorque = speed;
		
		// This line is for setting the turning of the wheels.
		FLWheelCol.steerAngle = (Input.acceleration.x * turnSpeed) ;
		FRWheelCol.steerAngle = (Input.acceleration.x * turnSpeed) ;

	}

	void CarControlls()
	{
		//pegun wheel
		float TSInterps = rigidbody.velocity.magnitude / speed;
		// LerpAngle clamps the factor to 0..1; with speed 20 and velocity 10 the factor is 0.5,
		// giving 7 with the default 13 and 1.
		turnSpeed = Mathf.LerpAngle(turnSpeedAtMinSpeed, turnSpeedAtMaxSpeed, TSInterps);
		
		// This line is for setting the turning of the wheels.
		FLWheelCol.steerAngle = Input.GetAxis("Horizontal") * turnSpeed ;
		FRWheelCol.steerAngle = Input.GetAxis("Horizontal") * turnSpeed;
		
		//pusin roda
		FLWheelMesh.Rotate(new Vector3(FLWheelCol.rpm / 60f * 360f * Time.deltaTime, 0, 0));
		FRWheelMesh.Rotate(new Vector3(FRWheelCol.rpm / 60f * 360f * Time.deltaTime, 0, 0));
		RLWheelMesh.Rotate(new Vector3(RLWheelCol.rpm / 60f * 360f * Time.deltaTime, 0, 0));
		RRWheelMesh.Rotate(new Vector3(RRWheelCol.rpm / 60f * 360f * Time.deltaTime, 0, 0));
		
		
		FLWheelMesh.localEulerAngles = new Vector3( FLWheelMesh.localEulerAngles.x, FLWheelCol.steerAngle * 3 - FLWheelMesh.localEulerAngles.z, FLWheelMesh.localEulerAngles.z);
		FRWheelMesh.localEulerAngles = new Vector3( FRWheelMesh.localEulerAngles.x, FRWheelCol.steerAngle* 3 - FRWheelMesh.localEulerAngles.z, FRWheelMesh.localEulerAngles.z);
		
		
		//set the top speed
		if( (RLWheelCol.rpm * 60f) / 1000f  < maxSpeed){
			RLWheelCol.motorTorque = Input.GetAxis("Vertical") * speed * 1.6f;
			RRWheelCol.motorTorque = Input.GetAxis("Vertical") * speed * 1.6f;
		}else{
			RLWheelCol.motorTorque = 0;
			RRWheelCol.motorTorque = 0 ;
			
		}
		
		//add decelleration
		if( Input.GetAxis("Vertical") <= -1 ){
			if( (RLWheelCol.rpm * 60f) / 1000f < -decelerateSpeed ){
				RLWheelCol.motorTorque  = 0;
				RRWheelCol.motorTorque = 0;
			}else{
				RLWheelCol.motorTorque = -decelerateSpeed * Time.deltaTime;
				RRWheelCol.motorTorque = -decelerateSpeed * Time.deltaTime;
			}
		}else{
			RLWheelCol.brakeTorque = 0;
			RRWheelCol.brakeTorque = 0;
		}
		
		//then space bar
		if(Input.GetButton("Jump") || Input.GetKey(KeyCode.C)){
			print("down");
			FLWheelCol.brakeTorque = spaceBarTorque;
			FRWheelCol.brakeTorque = spaceBarTorque;
			FLWheelCol.motorTorque = 0;
			FRWheelCol.motorTorque = 0;
			
			CarSuspension();
			
		}else{
			
			FLWheelCol.brakeTorque = 0;
			FRWheelCol.brakeTorque = 0;
			
			ResetCarSuspension();
			
		}
		
	}
	
	/// <summary>
	/// Public so planesraycast can apply the same friction swap from its brake control.
	/// </summary>
	public void CarSuspension()
	{
		RLWheelCol.forwardFriction = carForwardFriction;
		RRWheelCol.forwardFriction = carForwardFriction;
		RLWheelCol.sidewaysFriction = carSidewayFriction;
		RRWheelCol.sidewaysFriction = carSidewayFriction;
		FLWheelCol.forwardFriction = carForwardFriction;
		FRWheelCol.forwardFriction = carForwardFriction;
		FLWheelCol.sidewaysFriction = carSidewayFriction;
		FRWheelCol.sidewaysFriction = carSidewayFriction;
	}



	private void ResetCarSuspension()
	{
		RLWheelCol.forwardFriction = myForwardFriction;
		RRWheelCol.forwardFriction = myForwardFriction;
		RLWheelCol.sidewaysFriction = mySidewayFriction;
		RRWheelCol.sidewaysFriction = mySidewayFriction;
		FLWheelCol.forwardFriction = myForwardFriction;
		FRWheelCol.forwardFriction = myForwardFriction;
		FLWheelCol.sidewaysFriction = mySidewayFriction;
		FRWheelCol.sidewaysFriction = mySidewayFriction;
	}
	
	private void SkidMarks() 
	{ 
		// Reads the wheel's current sideways stiffness, which is sFric while the car curves are
		// applied and the starting value otherwise.
		if(RLWheelCol.sidewaysFriction.stiffness < skidAt) {
			WheelHit wheelHit;
			RLWheelCol.GetGroundHit(out wheelHit);
			
			GameObject skidMark = new GameObject("skidMArks");
			skidMark.transform.position = wheelHit.point;
			skidMark.transform.localScale = new Vector3(1f,.1f,1f);
			skidMark.transform.localRotation = Quaternion.Euler(0f,30f,0f);
			skidMark.AddComponent("MeshFilter");
			skidMark.AddComponent("MeshRenderer");
			
			
			skidMark.GetComponent<MeshFilter>().mesh = skidMesh;
			skidMark.renderer.material = skidMat;
			
			// A new mark object is created on each qualifying physics step and removed after 5
			// seconds.
			Destroy(skidMark, 5);
		}
		
		if(RRWheelCol.sidewaysFriction.stiffness < skidAt) {
			WheelHit wheelHit;
			RRWheelCol.GetGroundHit(out wheelHit);
			
			print(wheelHit.point);
			
			GameObject skidMark = new GameObject("skidMArks");
			skidMark.transform.position = wheelHit.point;
			skidMark.transform.localScale = new Vector3(1f,.1f,1f);
			skidMark.transform.localRotation = Quaternion.Euler(0f,30f,0f);
			skidMark.AddComponent("MeshFilter");
			skidMark.AddComponent("MeshRenderer");
			
			
			skidMark.GetComponent<MeshFilter>().mesh = skidMesh;
			skidMark.renderer.material = skidMat;




			// Only the right rear wheel enables the main camera's audio source, and nothing in
			// this class disables it again.
			Camera.main.GetComponent<AudioSource>().enabled = true;
			
			Destroy(skidMark, 5);
		}
		else {
			
		}
		
	}
	
}
