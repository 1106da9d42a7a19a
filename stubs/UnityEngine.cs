// A plain stand-in of the Unity engine, which cannot run here: only what src/, the example and the
// tests call. Scene.Step plays one frame of Unity's player loop in game time.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			// Unity's Instantiate copies the original with all its components; this stub makes a
			// new object with only the name, position and rotation, and no components.
			return new GameObject (original.name + "(Clone)") { transform = { position = position, localRotation = rotation } };
		}
	}

	public class GameObject : Object {
		public Transform transform = new ();
		internal List<Component> components = new ();

		public GameObject (string name) {
			this.name = name;
			Scene.objects.Add (this);
		}

		public T AddComponent<T> () where T : Component, new () {
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public void SendMessage (string methodName, object value = null) {
			foreach (Component component in components.ToArray ()) {
				component.Call (methodName, value == null ? null : new[] { value });
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool started;

		public Transform transform => gameObject.transform;

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		internal void Call (string methodName, object[] parameters = null) {
			GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (this, parameters);
		}
	}

	public class MonoBehaviour : Component {
		public void Invoke (string methodName, float time) {
			Scene.Schedule (time, () => Call (methodName));
		}

		public void StartCoroutine (IEnumerator routine) {
			if (routine.MoveNext ()) {
				Scene.Schedule ((routine.Current as WaitForSeconds)?.seconds ?? 0, () => StartCoroutine (routine));
			}
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class Transform {
		public Vector3 position;
		public Quaternion localRotation;

		public Vector3 localPosition => position;
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString () => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Quaternion {
		public float x, y, z, w;

		public static Quaternion identity => new Quaternion { w = 1 };
	}

	public static class Random {
		static System.Random generator = new ();

		public static float value => (float) generator.NextDouble ();

		public static float Range (float minInclusive, float maxInclusive) => minInclusive + (maxInclusive - minInclusive) * value;

		public static int Range (int minInclusive, int maxExclusive) => generator.Next (minInclusive, maxExclusive);
	}

	public static class Mathf {
		public static float Atan (float f) => System.MathF.Atan (f);
	}

	public static class Input {
		internal static int pressed = -1;

		public static void PressMouseButton (int button) => pressed = button;

		public static bool GetMouseButtonDown (int button) => button == pressed;
	}

	public class Rigidbody2D : Component {
		/// <summary>
		/// Unity's Rigidbody2D.velocity is a Vector2 that physics applies every step; here it is a
		/// stored Vector3 that nothing ever moves.
		/// </summary>
		public Vector3 velocity;
	}

	public class Collider2D : Component {
	}

	public class Animator : Component {
		Dictionary<string, bool> bools = new ();

		public void SetBool (string name, bool value) => bools [name] = value;

		public bool GetBool (string name) => bools.GetValueOrDefault (name);
	}

	public enum FFTWindow { Hanning }

	public static class AudioListener {
		static float[] samples = new float[0];
		static int rate = 1;
		static float start;

		public static void Play (float[] samples, int rate) {
			AudioListener.samples = samples;
			AudioListener.rate = rate;
			start = Scene.time;
		}

		/// <summary>
		/// Unity's channel and window arguments select the data and the window; this stub ignores
		/// both and always applies a Hanning window to the latest 2·numSamples samples given to
		/// Play.
		/// </summary>
		public static float[] GetSpectrumData (int numSamples, int channel, FFTWindow window) {
			double[] heard = new double[2 * numSamples];
			int end = (int) ((Scene.time - start) * rate);
			for (int i = 0; i < heard.Length; i++) {
				int k = end - heard.Length + i;
				heard [i] = k >= 0 && k < samples.Length ? samples [k] : 0;
			}
			new FftSharp.Windows.Hanning ().ApplyInPlace (heard);
			return FftSharp.FFT.Magnitude (FftSharp.FFT.Forward (heard)).Take (numSamples).Select (m => (float) m).ToArray ();
		}
	}

	public static class Scene {
		public static List<GameObject> objects = new ();
		internal static float time;
		static float fixedTime;
		static List<(float due, System.Action action)> scheduled = new ();

		internal static void Schedule (float delay, System.Action action) => scheduled.Add ((time + delay, action));

		public static void Clear () {
			objects.Clear ();
			scheduled.Clear ();
			time = fixedTime = 0;
		}

		public static void Step (float deltaTime) {
			Component[] components = objects.SelectMany (o => o.components).ToArray ();
			foreach (Component component in components.Where (c => !c.started)) {
				component.started = true;
				component.Call ("Start");
			}
			for (; fixedTime <= time; fixedTime += 0.02f) {
				foreach (Component component in components) {
					component.Call ("FixedUpdate");
				}
			}
			foreach (Component component in components) {
				component.Call ("Update");
			}
			var due = scheduled.Where (s => s.due <= time).ToArray ();
			scheduled.RemoveAll (s => s.due <= time);
			foreach (var s in due) {
				s.action ();
			}
			Input.pressed = -1;
			time += deltaTime;
		}
	}
}
