using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so the tests run one at a time over the engine stand-in's static state.
public class GameTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so this runs first every time; Chartboost's static
	/// fields are not reset here.
	/// </summary>
	public GameTests()
	{
		GameObject.Scene().Clear();
		Input.axes.Clear();
		Input.buttons.Clear();
		Input.mousePosition = Input.acceleration = new Vector3();
		Application.platform = RuntimePlatform.WindowsEditor;
		Application.loadedLevelName = null;
		Application.isPlaying = true;
		Time.time = 0f;
		Time.deltaTime = 0.02f;
	}

	/// <summary>
	/// The parent is only a link in the stub, and the child's position stays wherever it is set.
	/// </summary>
	static T Make<T>(string name, string tag = "Untagged", GameObject parent = null) where T : Component
	{
		GameObject g = new GameObject(name) { tag = tag };
		g.transform.parent = parent?.transform;
		return g.AddComponent<T>();
	}

	/// <summary>
	/// fFric and sFric are the stiffnesses the wheels take while braking, as BrakeHeldThenReleased
	/// checks.
	/// </summary>
	static movement Car()
	{
		Make<Camera>("cam", "MainCamera").gameObject.AddComponent<AudioSource>().enabled = false;
		movement m = Make<movement>("car");
		m.gameObject.AddComponent<Rigidbody>();
		(m.speed, m.maxSpeed, m.fFric, m.sFric) = (100f, 200f, 0.5f, 0.1f);
		(m.FLWheelCol, m.FRWheelCol, m.RLWheelCol, m.RRWheelCol) = (Make<WheelCollider>("FL"), Make<WheelCollider>("FR"), Make<WheelCollider>("RL"), Make<WheelCollider>("RR"));
		(m.FLWheelMesh, m.FRWheelMesh, m.RLWheelMesh, m.RRWheelMesh) = (m.FLWheelCol.transform, m.FRWheelCol.transform, m.RLWheelCol.transform, m.RRWheelCol.transform);
		m.speedlabel = Make<UILabel>("label").gameObject;
		m.gameObject.SendMessage("Start");
		return m;
	}

	[Theory]
	[InlineData("play", "carsnow 3")]
	[InlineData("credit", "credit")]
	[InlineData("help", "help")]
	[InlineData("moregames", "credit")]
	[InlineData("exit", null)]
	[InlineData("quit", null)]
	public void MenuButtonNamePicksTheLevel(string name, string level)
	{
		Make<Menu>(name).gameObject.SendMessage("OnClick");
		// Only the name "exit" quits: "quit" and the other names leave isPlaying on, and names
		// Menu does not know load no level.
		Assert.Equal((level, name != "exit"), (Application.loadedLevelName, Application.isPlaying));
	}

	[Fact]
	public void BackAndRetry()
	{
		Make<backclick>("back").gameObject.SendMessage("OnClick");
		Assert.Equal("menu", Application.loadedLevelName);
		Make<retryclick>("retry").gameObject.SendMessage("OnClick");
		Assert.Equal("carsnow 3", Application.loadedLevelName);
	}

	[Fact]
	public void AdShownAfterInit()
	{
		Make<CBIntegration>("cb").gameObject.SendMessage("Start");
		Assert.Equal(("YOUR_APP_ID", "YOUR_APP_SIGNATURE"), (Chartboost.CBBinding.appId, Chartboost.CBBinding.appSignature));
		// Last() is used because the shown list is static and keeps entries from earlier tests.
		Assert.Equal("Default", Chartboost.CBBinding.shown.Last());
	}

	[Theory]
	[InlineData(1280, 720, 160, -140, 960, 870)]
	[InlineData(600, 800, 0, 210, 600, 600)]
	public void BackgroundFitsToHeightOrWidth(int w, int h, float x, float y, float width, float height)
	{
		(Screen.width, Screen.height) = (w, h);
		GUITexture t = Make<GUITexture>("bg");
		t.texture = new Texture { width = 800, height = 600 };
		t.gameObject.AddComponent<aspect>();
		t.gameObject.SendMessage("Awake");
		t.gameObject.SendMessage("Start");
		// The first row is a screen wider than the 4:3 texture, the second a narrower one.
		Assert.Equal(new Rect(x, y, width, height), t.pixelInset);
	}

	[Theory]
	[InlineData(1000f, 160f)]
	[InlineData(4000f, 0f)]
	public void KeyboardSteersAndDrivesUnderTopSpeed(float rpm, float torque)
	{
		movement m = Car();
		Input.axes["Vertical"] = Input.axes["Horizontal"] = 1f;
		m.RLWheelCol.rpm = rpm;
		m.gameObject.SendMessage("FixedUpdate");
		// Full Horizontal at rest steers the front colliders to 13 and turns the mesh to 39, three
		// times that.
		Assert.Equal(13f, m.FLWheelCol.steerAngle);
		Assert.Equal(39f, m.FLWheelMesh.localEulerAngles.y);
		// Rear-left rpm decides the drive: 1000 gives 160 on both rear wheels, while 4000 gives
		// none.
		Assert.Equal((torque, torque), (m.RLWheelCol.motorTorque, m.RRWheelCol.motorTorque));
		m.rigidbody.velocity = new Vector3(0f, 0f, 100f);
		m.gameObject.SendMessage("FixedUpdate");
		Assert.Equal(1f, m.FRWheelCol.steerAngle, 3);
	}

	[Fact]
	public void BrakeHeldThenReleased()
	{
		movement m = Car();
		(m.RLWheelCol.forwardFriction, m.RLWheelCol.sidewaysFriction) = (new WheelFrictionCurve { stiffness = 0.7f }, new WheelFrictionCurve { stiffness = 0.8f });
		// Start is sent again after the rear-left friction changes, and releasing the brake
		// restores 0.7 and 0.8 to all four wheels, so Start reads the driving stiffness from that
		// wheel.
		m.gameObject.SendMessage("Start");
		Input.buttons.Add("Jump");
		m.FLWheelCol.motorTorque = 50f;
		m.gameObject.SendMessage("FixedUpdate");
		// Holding Jump puts 100 on the front brakes and clears the motor torque preset to 50.
		Assert.Equal((100f, 0f), (m.FRWheelCol.brakeTorque, m.FLWheelCol.motorTorque));
		Assert.All(new[] { m.FLWheelCol, m.FRWheelCol, m.RLWheelCol, m.RRWheelCol }, w => Assert.Equal((0.5f, 0.1f), (w.forwardFriction.stiffness, w.sidewaysFriction.stiffness)));
		Input.buttons.Clear();
		m.gameObject.SendMessage("FixedUpdate");
		Assert.Equal(0f, m.FRWheelCol.brakeTorque);
		Assert.All(new[] { m.FLWheelCol, m.FRWheelCol, m.RLWheelCol, m.RRWheelCol }, w => Assert.Equal((0.7f, 0.8f), (w.forwardFriction.stiffness, w.sidewaysFriction.stiffness)));
	}

	[Fact]
	public void TiltOverridesOnAndroid()
	{
		movement m = Car();
		Application.platform = RuntimePlatform.Android;
		Input.axes["Vertical"] = 1f;
		Input.acceleration = new Vector3(0.5f, 0f, 0f);
		m.gameObject.SendMessage("FixedUpdate");
		// Tilt 0.5 on Android steers 6.5, half the keyboard's 13 at full Horizontal.
		Assert.Equal((100f, 100f, 6.5f), (m.RLWheelCol.motorTorque, m.RRWheelCol.motorTorque, m.FRWheelCol.steerAngle));
	}

	[Fact]
	public void SpeedReadout()
	{
		movement m = Car();
		m.RLWheelCol.rpm = 500f;
		m.gameObject.SendMessage("Update");
		Assert.Equal("SPEED:30", m.speedlabel.GetComponent<UILabel>().text);
	}

	[Fact]
	public void SkidMarksWhileBelowSkidAtAndGoneAfter5s()
	{
		movement m = Car();
		m.RRWheelCol.transform.position = new Vector3(1f, 0f, -1.5f);
		m.gameObject.SendMessage("FixedUpdate");
		Assert.DoesNotContain(GameObject.Scene(), g => g.name == "skidMArks");
		Input.buttons.Add("Jump");
		// There is no mark without Jump. With it, one FixedUpdate adds two marks, the second at
		// RR's position, which is where the stub's GetGroundHit puts the hit.
		m.gameObject.SendMessage("FixedUpdate");
		GameObject[] marks = GameObject.Scene().Where(g => g.name == "skidMArks").ToArray();
		Assert.Equal(2, marks.Length);
		Assert.Equal(new Vector3(1f, 0f, -1.5f), marks[1].transform.position);
		Assert.Same(m.skidMat, marks[1].renderer.material);
		Assert.True(Camera.main.GetComponent<AudioSource>().enabled);
		// Marks made at time 0 survive at 4.99 and are gone by 5.02.
		Time.time = 4.99f;
		Assert.Equal(2, GameObject.Scene().Count(g => g.name == "skidMArks"));
		Time.time = 5.02f;
		Assert.DoesNotContain(GameObject.Scene(), g => g.name == "skidMArks");
	}

	[Theory]
	[InlineData("acc", -10f, -7f)]
	[InlineData("acc", 100f, 101.2f)]
	[InlineData("acc", 0f, 20f)]
	[InlineData("acc", 320f, 320f)]
	[InlineData("brake", 100f, 20f)]
	[InlineData("brake", -10f, -9.8f)]
	[InlineData("road", 100f, 20f)]
	[InlineData(null, 100f, 100f)]
	public void TouchPedals(string tag, float before, float after)
	{
		movement m = Car();
		m.speed = before;
		// The zone is a unit box centred on (500, 500, 50), so the ray from the pointer at (500,
		// 500) meets it 49.5 along +z. A null tag leaves no collider at all.
		if (tag != null)
			Make<Collider>("zone", tag).transform.position = new Vector3(500f, 500f, 50f);
		Input.mousePosition = new Vector3(500f, 500f, 0f);
		Make<planesraycast>("pedals").carMovement = m;
		GameObject.Scene().ForEach(g => g.SendMessage("Update"));
		// acc raises speed: -10 becomes -7, 0 becomes 20, 100 becomes 101.2, and 320 stays. Brake
		// and an unknown tag such as road both take 100 to 20, brake takes -10 to -9.8, and
		// hitting nothing changes nothing.
		Assert.Equal(after, m.speed, 3);
		// Brake torque goes on only for the brake tag above speed 10, and sideways stiffness drops
		// to sFric only for brake.
		Assert.Equal(tag == "brake" && before > 10f ? 100f : 0f, m.FLWheelCol.brakeTorque);
		Assert.Equal(tag == "brake" ? 0.1f : 1f, m.RRWheelCol.sidewaysFriction.stiffness);
	}

	[Theory]
	[InlineData(100f, -50f)]
	[InlineData(-100f, 60f)]
	[InlineData(30f, 30f)]
	[InlineData(200f, 200f)]
	public void Reverse(float before, float after)
	{
		ReverseButton b = Make<ReverseButton>("reverse");
		b.carMovement = Car();
		b.carMovement.speed = before;
		b.gameObject.SendMessage("OnClick");
		// 100 becomes -50 and -100 becomes 60, while 30 and 200 are left as they are.
		Assert.Equal(after, b.carMovement.speed, 3);
	}

	[Theory]
	[InlineData(90f, 20f, -10f, 0f)]
	[InlineData(90f, -5f, 0f, -10f)]
	public void ChaseCameraKeepsYawWhileReversing(float yaw, float forwardSpeed, float x, float z)
	{
		Transform car = Make<Rigidbody>("car").transform;
		cameracontroller c = Make<cameracontroller>("cam");
		c.gameObject.AddComponent<Camera>();
		(c.car, c.distance, c.height, c.dampingheight, c.dampingrot, c.defaultfov, c.zoomratio) = (car, 10f, 5f, 100f, 100f, 60f, 0.5f);
		// The first pair settles the camera at yaw 0 and rest before the car turns.
		c.gameObject.SendMessage("FixedUpdate");
		c.gameObject.SendMessage("LateUpdate");
		car.eulerAngles = new Vector3(0f, yaw, 0f);
		// Turning (0, 0, speed) by yaw 90 gives a velocity along +x: forwards for 20 and backwards
		// for -5.
		car.rigidbody.velocity = Quaternion.Euler(0f, yaw, 0f) * new Vector3(0f, 0f, forwardSpeed);
		c.gameObject.SendMessage("FixedUpdate");
		c.gameObject.SendMessage("LateUpdate");
		// Driving forward puts the camera 10 behind the car at x -10, while reversing keeps it at
		// z -10, its yaw 0 spot. Either way the field of view widens by half the speed.
		Assert.Equal((x, 5f, z), ((float)Math.Round(c.transform.position.x, 3), c.transform.position.y, (float)Math.Round(c.transform.position.z, 3)));
		Assert.Equal(60f + Math.Abs(forwardSpeed) * 0.5f, c.camera.fieldOfView, 3);
	}

	[Theory]
	[InlineData("wall", "floor2", 40f, 0f)]
	[InlineData("wall", "floor1", 0f, 40f)]
	[InlineData("coin", "floor2", 0f, 0f)]
	public void EndlessFloor(string tag, string parent, float z1, float z2)
	{
		infiniteroad road = Make<infiniteroad>("car");
		(road.floor1, road.floor2) = (new GameObject("floor1"), new GameObject("floor2"));
		road.gameObject.SendMessage("OnTriggerEnter", Make<Collider>("w", tag, parent == "floor1" ? road.floor1 : road.floor2));
		// A wall under floor2 moves floor1 to 40, one under floor1 moves floor2 to 40, and a coin
		// moves nothing.
		Assert.Equal((z1, z2), (road.floor1.transform.position.z, road.floor2.transform.position.z));
	}

	[Theory]
	[InlineData("wall", "track2", 2235f, 0f)]
	[InlineData("wall", "track1", 0f, 2235f)]
	[InlineData("coin", "track2", 0f, 0f)]
	public void EndlessTrackAndCoins(string tag, string parent, float z1, float z2)
	{
		pLAYER p = Make<pLAYER>("car");
		(p.goTrack1, p.goTrack2) = (new GameObject("track1"), new GameObject("track2"));
		(p.coins1, p.coins2) = (new GameObject("coins1") { active = false }, new GameObject("coins2") { active = false });
		p.gameObject.SendMessage("OnTriggerEnter", Make<Collider>("w", tag, parent == "track1" ? p.goTrack1 : p.goTrack2));
		Assert.Equal((z1, z2), (p.goTrack1.transform.position.z, p.goTrack2.transform.position.z));
		// The moved track goes 2235 ahead and its coins are switched on, while the other coins
		// stay off.
		Assert.Equal((z1 > 0f, z2 > 0f), (p.coins1.active, p.coins2.active));
	}

	[Theory]
	[InlineData("blackcarr", "gameover")]
	[InlineData("redcar", null)]
	public void AiCrashEndsTheGame(string parent, string level)
	{
		Make<aiover>("trigger").gameObject.SendMessage("OnTriggerEnter", Make<Collider>("body", parent: new GameObject(parent)));
		Assert.Equal(level, Application.loadedLevelName);
	}

	[Fact]
	public void WaypointChain()
	{
		StringWriter console = new StringWriter();
		Console.SetOut(console);
		Waypoints a = Make<Waypoints>("a"), b = Make<Waypoints>("b");
		(a.isStart, a.next) = (true, b);
		b.transform.position = new Vector3(0f, 0f, 10f);
		a.gameObject.SendMessage("Awake");
		Assert.Same(a, Waypoints.start);
		// A start waypoint with a next prints nothing on Awake. b has none, so it prints the
		// warning, and a stays the start.
		Assert.Equal("", console.ToString());
		b.gameObject.SendMessage("Awake");
		a.gameObject.SendMessage("OnDrawGizmos");
		Assert.Same(a, Waypoints.start);
		// The gizmos draw a red unit cube at the waypoint and a green line to its next.
		Assert.Equal("waypoint not connected\ngizmo cube RGB(1, 0, 0) at (0.0, 0.0, 0.0), size (1.0, 1.0, 1.0)\n"
			+ "gizmo line RGB(0, 1, 0) from (0.0, 0.0, 0.0) to (0.0, 0.0, 10.0)\n", console.ToString());
	}
}
