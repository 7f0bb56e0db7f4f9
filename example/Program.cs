// The start: plays the engine's part (objects made and their fields set as the scenes would, the
// engine's and NGUI's messages sent) and runs the game once through, a line for each thing that happens.
using System;
using System.Linq;
using UnityEngine;

// Creates a tagged GameObject at a world position and adds one T. The stub's constructor already
// gives it a Transform and adds it to the scene list that later messages walk.
T Make<T>(string name, float x = 0f, float y = 0f, float z = 0f, string tag = "Untagged") where T : Component
{
	GameObject g = new GameObject(name) { tag = tag };
	g.transform.position = new Vector3(x, y, z);
	return g.AddComponent<T>();
}

// Scene "menu"
Screen.width = 1280;
// Screen size is set before aspect gets Awake and Start; the tests expect pixelInset (160, -140,
// 960, 870) for this screen with an 800x600 texture.
Screen.height = 720;
GUITexture background = Make<GUITexture>("background");
background.texture = new Texture { width = 800, height = 600 };
background.gameObject.AddComponent<aspect>();
background.gameObject.SendMessage("Awake");
background.gameObject.SendMessage("Start");
Console.WriteLine("background on 1280x720, 800x600 texture: pixelInset " + background.pixelInset);
// The Chartboost stub records a location only after init, so "Default" showing up here means
// CBIntegration's Start called init first.
Make<CBIntegration>("chartboost").gameObject.SendMessage("Start");
Console.WriteLine("interstitials shown: " + string.Join(", ", Chartboost.CBBinding.shown));
// Menu picks the level from the object's name. "play" comes last so the level ends as "carsnow 3",
// and "exit" waits for the end because it turns Application.isPlaying off.
foreach (string button in new[] { "credit", "help", "moregames", "play" }) {
	Make<Menu>(button).gameObject.SendMessage("OnClick");
	Console.WriteLine($"click {button}: level \"{Application.loadedLevelName}\"");
}

// Scene "carsnow 3"
GameObject.Scene().Clear();
Time.deltaTime = 0.02f;
GameObject car = new GameObject("car");
Rigidbody body = car.AddComponent<Rigidbody>();
movement move = car.AddComponent<movement>();
move.speed = 100f;
move.maxSpeed = 200f;
move.fFric = 1f;
move.sFric = 0.1f;
// The wheels sit 1 to each side and 1.5 fore and aft, and their collider transforms double as the
// meshes.
move.FLWheelCol = Make<WheelCollider>("FLWheel", -1f, 0f, 1.5f);
move.FRWheelCol = Make<WheelCollider>("FRWheel", 1f, 0f, 1.5f);
move.RLWheelCol = Make<WheelCollider>("RLWheel", -1f, 0f, -1.5f);
move.RRWheelCol = Make<WheelCollider>("RRWheel", 1f, 0f, -1.5f);
move.FLWheelMesh = move.FLWheelCol.transform;
move.FRWheelMesh = move.FRWheelCol.transform;
move.RLWheelMesh = move.RLWheelCol.transform;
move.RRWheelMesh = move.RRWheelCol.transform;
move.speedlabel = Make<UILabel>("speedlabel").gameObject;
move.skidMesh = new Mesh();
move.skidMat = new Material();
car.AddComponent<infiniteroad>();
pLAYER player = car.AddComponent<pLAYER>();

Camera cam = Make<Camera>("Main Camera", 0f, 5f, -10f, "MainCamera");
AudioSource skidAudio = cam.gameObject.AddComponent<AudioSource>();
// The skid sound starts off; the tests find it on Camera.main's AudioSource, enabled once skid
// marks appear.
skidAudio.enabled = false;
cameracontroller follow = cam.gameObject.AddComponent<cameracontroller>();
follow.car = car.transform;
follow.distance = 10f;
follow.height = 5f;
follow.dampingheight = follow.dampingrot = 100f;
follow.defaultfov = 60f;
follow.zoomratio = 0.5f;

// The pedals and a building stand in screen space, in front of the camera's rays.
Make<Collider>("accpedal", 1100f, 100f, 1f, "acc").transform.localScale = new Vector3(200f, 200f, 1f);
Make<Collider>("brakepedal", 180f, 100f, 1f, "brake").transform.localScale = new Vector3(200f, 200f, 1f);
// The building spans x 590 to 690, y 550 to 650 and z 45 to 55, so frame 7's pointer at (640, 600)
// meets it, while (640, 300) misses every collider.
Make<Collider>("building", 640f, 600f, 50f, "building").transform.localScale = new Vector3(100f, 100f, 10f);
Make<planesraycast>("pedals").carMovement = move;
Make<raycastcar>("buildingcast");
ReverseButton reverse = Make<ReverseButton>("reverse");
reverse.carMovement = move;

GameObject floor1 = new GameObject("floor1"), floor2 = new GameObject("floor2");
floor2.transform.position = new Vector3(0f, 0f, 40f);
Collider floorWall = Make<Collider>("wall", 0f, 0f, 60f, "wall");
// The stub does not move children with their parents, so the wall keeps z 60; the link only tells
// infiniteroad whose wall was crossed.
floorWall.transform.parent = floor2.transform;
(player.goTrack1, player.goTrack2) = (new GameObject("track1"), new GameObject("track2"));
player.goTrack2.transform.position = new Vector3(0f, 0f, 2235f);
(player.coins1, player.coins2) = (new GameObject("coins1") { active = false }, new GameObject("coins2"));
Collider trackWall = Make<Collider>("wall", 0f, 0f, 3000f, "wall");
trackWall.transform.parent = player.goTrack2.transform;
(car.GetComponent<infiniteroad>().floor1, car.GetComponent<infiniteroad>().floor2) = (floor1, floor2);

Waypoints[] waypoints = { Make<Waypoints>("waypoint1", 0f, 0f, 10f), Make<Waypoints>("waypoint2", 0f, 0f, 20f), Make<Waypoints>("waypoint3", 5f, 0f, 30f) };
// Only waypoint1 is the start. waypoint3 has no next, which the tests show printing "waypoint not
// connected" on Awake.
waypoints[0].isStart = true;
(waypoints[0].next, waypoints[1].next) = (waypoints[1], waypoints[2]);
GameObject aiTrigger = Make<aiover>("aitrigger", 0f, 0f, 100f).gameObject;

// Every object gets Awake before any gets Start. ToList walks a copy because handlers can add
// GameObjects, such as skid marks, to the live list.
foreach (string message in new[] { "Awake", "Start" })
	foreach (GameObject g in GameObject.Scene().ToList())
		g.SendMessage(message);
Console.WriteLine("Waypoints.start: " + Waypoints.start.name);

string[] frames = {
	"throttle and steer at rest, 500 rpm",
	"past top speed, 4000 rpm",
	"Android, tilt 0.5 at rest",
	"brake held (Jump)",
	"brake released, moving at 20",
	"pointer on acc",
	"pointer on brake at speed 100, car turned to yaw 90",
	"reversing at yaw 180, pointer on the building",
	"pointer on nothing" };
// The frame index picks the inputs: rpm 4000 in frame 1, Android in frame 2 and Jump in frame 3.
// Velocity is 0 up to frame 3, 20 up to frame 6, then 5. Yaw is 0 up to frame 5, 90 in frame 6,
// then 180.
for (int frame = 0; frame < frames.Length; frame++) {
	Input.axes["Vertical"] = Input.axes["Horizontal"] = 1f;
	Application.platform = frame == 2 ? RuntimePlatform.Android : RuntimePlatform.WindowsEditor;
	Input.acceleration = new Vector3(0.5f, 0f, 0f);
	move.RLWheelCol.rpm = frame == 1 ? 4000f : 500f;
	// Speed goes back to 100 before the brake-pedal frame; the pedal tests bring that value down
	// to 20.
	if (frame == 6)
		move.speed = 100f;
	if (frame == 3)
		Input.buttons.Add("Jump");
	else
		Input.buttons.Clear();
	body.velocity = new Vector3(0f, 0f, frame < 4 ? 0f : frame < 7 ? 20f : 5f);
	car.transform.eulerAngles = new Vector3(0f, frame < 6 ? 0f : frame == 6 ? 90f : 180f, 0f);
	Input.mousePosition = frame == 5 ? new Vector3(1100f, 100f, 0f) : frame == 6 ? new Vector3(180f, 100f, 0f) : frame == 7 ? new Vector3(640f, 600f, 0f) : new Vector3(640f, 300f, 0f);
	// Time moves before the messages so that the Scene calls inside them drop expired skid marks.
	Time.time += Time.deltaTime;
	foreach (string message in new[] { "FixedUpdate", "Update", "LateUpdate" })
		foreach (GameObject g in GameObject.Scene().ToList())
			g.SendMessage(message);
	Console.WriteLine($"{frames[frame]}: {move.speedlabel.GetComponent<UILabel>().text}, speed {move.speed}, "
		+ $"rear motor {move.RLWheelCol.motorTorque}, front steer {move.FLWheelCol.steerAngle}, front brake {move.FLWheelCol.brakeTorque}, "
		+ $"front motor {move.FLWheelCol.motorTorque}, rear-left sideways stiffness {move.RLWheelCol.sidewaysFriction.stiffness}, "
		+ $"camera at {cam.transform.position}, fov {cam.fieldOfView}, skid marks {GameObject.Scene().Count(g => g.name == "skidMArks")}, skid audio {skidAudio.enabled}");
}

// The tests expect 100 to become -50 and -100 to become 60, while 30 stays.
foreach (float before in new[] { 100f, -100f, 30f }) {
	move.speed = before;
	reverse.gameObject.SendMessage("OnClick");
	Console.WriteLine($"reverse click: speed {before} becomes {move.speed:0.##}");
}
car.SendMessage("OnTriggerEnter", floorWall);
Console.WriteLine($"floor2's wall crossed: floor1 at {floor1.transform.position}");
car.SendMessage("OnTriggerEnter", trackWall);
Console.WriteLine($"track2's wall crossed: track1 at {player.goTrack1.transform.position}, coins1 active {player.coins1.active}");
foreach (Waypoints w in waypoints)
	w.gameObject.SendMessage("OnDrawGizmos");
// In the tests, skid marks outlive 4.99 s but not 5.02 s, so after five more seconds the count
// falls as Scene drops them.
Time.time += 5f;
Console.WriteLine($"5 s later: skid marks {GameObject.Scene().Count(g => g.name == "skidMArks")}");

// A collider whose parent is named blackcarr makes aiover load "gameover", per the tests.
GameObject blackcarr = new GameObject("blackcarr");
Collider aiBody = Make<Collider>("body", 0f, 0f, 100f);
aiBody.transform.parent = blackcarr.transform;
aiTrigger.SendMessage("OnTriggerEnter", aiBody);
Console.WriteLine($"blackcarr hits the trigger: level \"{Application.loadedLevelName}\"");

// Scene "gameover", then back to "menu"
GameObject.Scene().Clear();
Make<retryclick>("retry").gameObject.SendMessage("OnClick");
Console.WriteLine($"retry: level \"{Application.loadedLevelName}\"");
Make<backclick>("back").gameObject.SendMessage("OnClick");
Console.WriteLine($"back: level \"{Application.loadedLevelName}\"");
Make<Menu>("exit").gameObject.SendMessage("OnClick");
Console.WriteLine($"click exit: playing {Application.isPlaying}");
