// Stand-in for the Unity engine's player services: time, input and device values (set by the host),
// scenes, PlayerPrefs, logging, WWW over real HTTP, and the plain holders (Animator, renderers,
// audio, particles) that keep what is set.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		internal static double now;
		internal static bool inFixedStep;
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		public static int frameCount;
		/// <summary>
		/// Outside FixedUpdate, deltaTime below is timeScale / 60 on every frame, not the measured
		/// frame time that Unity gives.
		/// </summary>
		public static float time { get { return (float)now; } }
		// Inside FixedUpdate it is the fixed step, as in Unity.
		public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : timeScale / 60f; } }

		internal static void Reset ()
		{
			now = 0;
			inFixedStep = false;
			timeScale = 1f;
			fixedDeltaTime = 0.02f;
			frameCount = 0;
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position, deltaPosition;
	}

	public enum KeyCode { None, Escape }

	public sealed class Gyroscope
	{
		public bool enabled;
		public Vector3 gravity;
		public Quaternion attitude = Quaternion.identity;
	}

	public static class Input
	{
		// Host side: the device state that the player reads this frame.
		public static Vector3 mousePosition;
		public static bool mouseHeld;
		public static Touch[] touches = new Touch[0];
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Gyroscope gyro = new Gyroscope();
		static KeyCode keyPressed, keyDown;
		static bool held, down, up;

		/// <summary>Host side: the key is down in the next frame only.</summary>
		public static void PressKey (KeyCode key) { keyPressed = key; }

		internal static void BeginFrame ()
		{
			down = mouseHeld && !held;
			up = !mouseHeld && held;
			held = mouseHeld;
			keyDown = keyPressed;
			keyPressed = KeyCode.None;
		}

		internal static void Reset ()
		{
			mousePosition = Vector3.zero;
			mouseHeld = held = down = up = false;
			touches = new Touch[0];
			axes.Clear();
			gyro = new Gyroscope();
			keyPressed = keyDown = KeyCode.None;
		}

		/// <summary>
		/// Only button 0 is tracked; any other button reads false, unlike Unity, which reads each
		/// mouse button.
		/// </summary>
		public static bool GetMouseButton (int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown (int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && up; }
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch (int index) { return touches[index]; }
		public static float GetAxis (string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0f; }
		public static bool GetKeyDown (KeyCode key) { return key == keyDown; }
	}

	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = LandscapeLeft }

	public static class Screen
	{
		public static int width = 1280, height = 720;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
	}

	public enum SystemLanguage { English, Korean }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static int loadedLevel { get; internal set; } = -1;
		public static string loadedLevelName { get; internal set; } = "";
		public static int levelCount { get { return Host.scenes.Count; } }
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static SystemLanguage systemLanguage = SystemLanguage.English;

		// The scene loads at the end of the frame.
		public static void LoadLevel (int index) { Host.pendingLoad = index; }
		public static void LoadLevel (string name) { LoadLevel(Host.scenes.FindIndex(s => s.name == name)); }
		public static AsyncOperation LoadLevelAsync (int index)
		{
			LoadLevel(index);
			return Host.loadOperation = new AsyncOperation();
		}
		public static AsyncOperation LoadLevelAsync (string name) { return LoadLevelAsync(Host.scenes.FindIndex(s => s.name == name)); }
		public static void Quit () { Host.quit = true; }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live in memory only and are lost when the process ends, unlike Unity, which keeps
		/// them on disk.
		/// </summary>
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt (string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static void SetInt (string key, int value) { values[key] = value; }
		public static string GetString (string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
		public static void DeleteAll () { values.Clear(); }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine(message); }
	}

	public sealed class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField (string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
	}

	// A GET, or a POST of the form's fields, sent at once over real HTTP.
	public class WWW : IDisposable
	{
		/// <summary>
		/// Requests give up after 10 seconds and report the exception message as error, unlike
		/// Unity's WWW, which has no such limit.
		/// </summary>
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task<(string text, string error)> answer;

		public WWW (string url) { answer = Send(new HttpRequestMessage(HttpMethod.Get, url)); }
		public WWW (string url, WWWForm form)
		{
			answer = Send(new HttpRequestMessage(HttpMethod.Post, url) { Content = new FormUrlEncodedContent(form.fields) });
		}

		static async Task<(string, string)> Send (HttpRequestMessage request)
		{
			try
			{
				using (HttpResponseMessage response = await client.SendAsync(request))
				{
					string body = await response.Content.ReadAsStringAsync();
					return response.IsSuccessStatusCode ? (body, null) : (body, (int)response.StatusCode + " " + response.ReasonPhrase);
				}
			}
			catch (Exception e)
			{
				return ("", e.Message);
			}
		}

		public bool isDone { get { return answer.IsCompleted; } }
		public string text { get { return isDone ? answer.Result.text : ""; } }
		// null on success.
		public string error { get { return isDone ? answer.Result.error : null; } }
		public void Dispose () {}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool (string name, bool value) { bools[name] = value; }
		public bool GetBool (string name) { return bools.TryGetValue(name, out bool v) && v; }
	}

	public class Material
	{
		public int renderQueue;
		public Material () {}
		public Material (Material source) { renderQueue = source.renderQueue; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material sharedMaterial = new Material();
		bool instanced;
		// A copy per renderer, made the first time it is read.
		public Material material
		{
			get
			{
				if (!instanced) sharedMaterial = new Material(sharedMaterial);
				instanced = true;
				return sharedMaterial;
			}
			set
			{
				sharedMaterial = value;
				instanced = false;
			}
		}
	}

	public class SpriteRenderer : Renderer { public Color color = Color.white; }
	public class TrailRenderer : Renderer {}
	public class ParticleSystem : Component { public float emissionRate; }
	public class HingeJoint2D : Behaviour {}
	public class AudioListener : Behaviour {}

	public class AudioSource : Behaviour
	{
		public bool mute;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true until Stop, unlike Unity, where it turns false when the clip ends;
		/// no sound is played.
		/// </summary>
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}
}

namespace UnityEngine.UI
{
	public class Image : MonoBehaviour { public Color color = Color.white; }

	public class Button : MonoBehaviour
	{
		public bool interactable = true;
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
		// The button's graphic; added with the button's first use if the scene gave it none.
		public Image image { get { return GetComponent<Image>() ?? gameObject.AddComponent<Image>(); } }

		public class ButtonClickedEvent
		{
			readonly List<Action> calls = new List<Action>();
			public void AddListener (Action call) { calls.Add(call); }
			public void Invoke () { foreach (Action call in calls.ToArray()) call(); }
		}
	}
}
