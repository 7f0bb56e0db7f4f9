// Stand-in for the Unity engine (namespace UnityEngine, Unity 4 API): not rebuilt. Only the members
// that src/ calls, run on what the host sets; transforms are not parented, so local equals world.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
	public class Object
	{
		/// <summary>
		/// Only a GameObject can be passed here: the cast throws for a component, which Unity's
		/// Destroy also accepts. Removal waits until Scene is next called.
		/// </summary>
		public static void Destroy(Object obj, float t) => ((GameObject)obj).destroyAt = Time.time + t;
	}

	public class GameObject : Object
	{
		static List<GameObject> all = new List<GameObject>();
		public string name, tag = "Untagged";
		public bool active = true;
		public Transform transform;
		internal float destroyAt = float.PositiveInfinity;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public static List<GameObject> Scene()
		{
			all.RemoveAll(g => g.destroyAt <= Time.time);
			return all;
		}

		public Renderer renderer => GetComponent<Renderer>();
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		/// <summary>
		/// Finds only UnityEngine types, so a script class name is not found, unlike Unity 4, which
		/// also adds scripts by name.
		/// </summary>
		public Component AddComponent(string type) => AddComponent(Type.GetType("UnityEngine." + type));
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public Component GetComponent(string type) => components.Find(c => c.GetType().Name == type);

		Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public void SendMessage(string method, object arg = null)
		{
			foreach (Component c in components.ToList()) {
				// A missing receiver is silent, whereas Unity by default logs an error when no
				// component has the method.
				MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				m?.Invoke(c, arg == null ? null : new[] { arg });
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string name => gameObject.name;
		public string tag => gameObject.tag;
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Camera camera => GetComponent<Camera>();
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component { public bool enabled = true; }

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) => Console.WriteLine(message);
	}

	public class Transform : Component
	{
		public Vector3 position, eulerAngles, localScale = new Vector3(1f, 1f, 1f);
		public Quaternion localRotation;
		public Transform parent;
		public Vector3 localEulerAngles { get => eulerAngles; set => eulerAngles = value; }

		public void Rotate(Vector3 eulers) => eulerAngles += eulers;

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			eulerAngles = new Vector3(-(float)(Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0f);
		}

		public Vector3 InverseTransformDirection(Vector3 v)
		{
			Quaternion q = Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z);
			return new Quaternion(-q.x, -q.y, -q.z, q.w) * v;
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 forward => new Vector3(0f, 0f, 1f);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		// System.Numerics turns z, then x, then y: Unity's order.
		public static Quaternion Euler(float x, float y, float z)
		{
			N.Quaternion q = N.Quaternion.CreateFromYawPitchRoll(y * MathF.PI / 180f, x * MathF.PI / 180f, z * MathF.PI / 180f);
			return new Quaternion(q.X, q.Y, q.Z, q.W);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			N.Vector3 r = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), new N.Quaternion(q.x, q.y, q.z, q.w));
			return new Vector3(r.X, r.Y, r.Z);
		}
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
		public static float Min(float a, float b) => Math.Min(a, b);
		public static float Round(float f) => (float)Math.Round(f);

		public static float LerpAngle(float a, float b, float t)
		{
			float d = ((b - a) % 360f + 360f) % 360f;
			return Lerp(a, d > 180f ? a + d - 360f : a + d, t);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public override string ToString() => $"({x}, {y}, {width}, {height})";
	}

	public struct Color
	{
		public float r, g, b;
		public static Color red => new Color { r = 1f };
		public static Color green => new Color { g = 1f };
		public override string ToString() => $"RGB({r}, {g}, {b})";
	}

	public static class Time { public static float deltaTime, time; }

	public static class Screen { public static int width, height; }

	public enum RuntimePlatform { WindowsEditor, Android }

	public static class Application
	{
		public static RuntimePlatform platform;
		public static string loadedLevelName;
		public static bool isPlaying = true;
		public static void LoadLevel(string name) => loadedLevelName = name;
		public static void Quit() => isPlaying = false;
	}

	public enum KeyCode { C }

	public static class Input
	{
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static HashSet<string> buttons = new HashSet<string>();
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static Vector3 mousePosition, acceleration;
		public static float GetAxis(string name) => axes.GetValueOrDefault(name);
		public static bool GetButton(string name) => buttons.Contains(name);
		public static bool GetKey(KeyCode key) => keys.Contains(key);
	}

	public class Rigidbody : Component { public Vector3 centerOfMass, velocity; }

	public class Collider : Component { }

	public struct WheelFrictionCurve { public float stiffness; }

	public struct WheelHit { public Vector3 point; }

	public class WheelCollider : Collider
	{
		public float motorTorque, brakeTorque, steerAngle, rpm;
		public WheelFrictionCurve forwardFriction = new WheelFrictionCurve { stiffness = 1f }, sidewaysFriction = new WheelFrictionCurve { stiffness = 1f };

		/// <summary>
		/// Always reports ground contact at the wheel's own position, whereas Unity returns false
		/// when the wheel is off the ground.
		/// </summary>
		public bool GetGroundHit(out WheelHit hit)
		{
			hit = new WheelHit { point = transform.position };
			return true;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public static Camera main => GameObject.Scene().Find(g => g.tag == "MainCamera")?.GetComponent<Camera>();
		/// <summary>
		/// The ray starts at the pixel and runs along +z whatever the camera's position, rotation
		/// or field of view, whereas Unity projects the point through the camera.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 p) => new Ray { origin = new Vector3(p.x, p.y, 0f), direction = Vector3.forward };
	}

	public struct Ray { public Vector3 origin, direction; }

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
	}

	public static class Physics
	{
		// Each collider is a box of its transform's localScale about its position.
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			// Every collider is tested, including ones the ray starts inside, and the nearest hit
			// wins; Unity skips colliders that contain the origin.
			foreach (Collider c in GameObject.Scene().SelectMany(g => g.components.OfType<Collider>()).ToList()) {
				Vector3 lo = c.transform.position - c.transform.localScale * 0.5f, hi = lo + c.transform.localScale;
				float near = 0f, far = distance;
				if (Slab(ray.origin.x, ray.direction.x, lo.x, hi.x, ref near, ref far) && Slab(ray.origin.y, ray.direction.y, lo.y, hi.y, ref near, ref far)
					&& Slab(ray.origin.z, ray.direction.z, lo.z, hi.z, ref near, ref far)) {
					hit = new RaycastHit { point = ray.origin + ray.direction * near, collider = c };
					distance = near;
				}
			}
			return hit.collider != null;
		}

		static bool Slab(float o, float d, float lo, float hi, ref float near, ref float far)
		{
			if (d == 0f)
				return o >= lo && o <= hi;
			float t1 = (lo - o) / d, t2 = (hi - o) / d;
			near = Math.Max(near, Math.Min(t1, t2));
			far = Math.Min(far, Math.Max(t1, t2));
			return near <= far;
		}
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawCube(Vector3 center, Vector3 size) => Console.WriteLine($"gizmo cube {color} at {center}, size {size}");
		public static void DrawLine(Vector3 from, Vector3 to) => Console.WriteLine($"gizmo line {color} from {from} to {to}");
	}

	public static class Debug
	{
		public static void DrawLine(Vector3 start, Vector3 end) => Console.WriteLine($"debug line from {start} to {end}");
	}

	public class Texture : Object { public int width, height; }

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
	}

	public class Mesh : Object { }

	public class Material : Object { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour { }

	public class MeshFilter : Component { public Mesh mesh; }

	public class Renderer : Component { public Material material; }

	public class MeshRenderer : Renderer { }
}
