using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a reset player and builds the few objects its job needs, with the names
/// and fields the scripts look for.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected QuizServerRun server;

	protected GameTest ()
	{
		Host.Reset();
		TutorialPanel.onFlag = TutorialPanel.goFlag = TutorialPanel.noFlag = false;
		ButtonConstraint.disableFlag = ScriptPanel.isOn = Menu.isOn = Setting.isOn = false;
		Gravity.timeFactor = 1;
	}

	public void Dispose ()
	{
		Host.Reset();
		server?.Dispose();
	}

	protected static GameObject Go (string name, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent == null) return go;
		go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;
		return go;
	}

	protected static T Add<T> (string name, GameObject parent = null) where T : Component
	{
		return Go(name, parent).AddComponent<T>();
	}

	protected static Camera MainCamera (Vector3 position, Vector3 euler, bool orthographic)
	{
		Camera camera = Add<Camera>("Main Camera");
		camera.transform.position = position;
		camera.transform.eulerAngles = euler;
		camera.orthographic = orthographic;
		return camera;
	}

	protected static SphereCollider Ball<T> (string name, Vector3 position, float scale, bool trigger = true) where T : Component
	{
		GameObject go = Go(name);
		go.transform.position = position;
		go.transform.localScale = Vector3.one * scale;
		SphereCollider collider = go.AddComponent<SphereCollider>();
		collider.isTrigger = trigger;
		go.AddComponent<T>();
		return collider;
	}

	/// <summary>The Next button: a sprite with a collider under a panel whose TweenAlpha twinkles.</summary>
	protected static NGUI_ButtonNext NextButton ()
	{
		GameObject panel = Go("NextPanel");
		panel.transform.position = new Vector3(0, -1000, 0);
		panel.AddComponent<UIPanel>();
		TweenAlpha twinkle = panel.AddComponent<TweenAlpha>();
		twinkle.style = UITweener.Style.PingPong;
		twinkle.enabled = false;
		GameObject button = Go("Next", panel);
		button.AddComponent<UISprite>();
		button.AddComponent<BoxCollider>();
		return button.AddComponent<NGUI_ButtonNext>();
	}

	protected static TutorialPanel Tutorial ()
	{
		UIPanel panel = Add<UIPanel>("Tutorial");
		panel.transform.position = new Vector3(0, -1000, 0);
		panel.alpha = 0f;
		Go("ButtonClose", panel.gameObject);
		return panel.gameObject.AddComponent<TutorialPanel>();
	}

	protected static blurPanel Blur ()
	{
		GameObject go = Go("Blur");
		go.transform.position = new Vector3(0, -1000, 0);
		go.AddComponent<UIPanel>();
		go.AddComponent<TweenAlpha>().enabled = false;
		Go("BlurCollider", go).AddComponent<BoxCollider>();
		return go.AddComponent<blurPanel>();
	}

	protected static T Disabled<T> (T behaviour) where T : Behaviour
	{
		behaviour.enabled = false;
		return behaviour;
	}

	/// <summary>The app-wide objects of the launch scene, pointed at the test's quiz server if any.</summary>
	protected void AppWide ()
	{
		Add<SceneControl>("SceneControl");
		GlobalMethod global = Add<GlobalMethod>("GlobalMethod");
		global.gameObject.AddComponent<WWWHelper>();
		if (server != null) global.url = server.url;
		Add<AudioSource>("BGM").gameObject.AddComponent<BGMControl>();
		Add<AudioSource>("SFX").gameObject.AddComponent<SFXManager>();
	}

	protected static void Load (string name, Action build)
	{
		Host.AddScene(name, build);
		Host.LoadScene(name);
	}

	protected static bool RunUntil (Func<bool> done, float seconds)
	{
		for (int i = 0; i < seconds * 60f && !done(); i++) Host.Frame();
		return done();
	}

	/// <summary>Frames at the player's pace in real time, for answers from the quiz server.</summary>
	protected static bool WaitFor (Func<bool> done)
	{
		DateTime end = DateTime.Now.AddSeconds(10);
		while (!done() && DateTime.Now < end)
		{
			Host.Frame();
			Thread.Sleep(16);
		}
		return done();
	}

	protected static void Point (Vector3 world) { Input.mousePosition = Camera.main.WorldToScreenPoint(world); }

	/// <summary>Presses at a world point for one frame.</summary>
	protected static void Press (Vector3 world)
	{
		Point(world);
		Input.mouseHeld = true;
		Host.Frame();
	}

	protected static void Release ()
	{
		Input.mouseHeld = false;
		Host.Frame();
	}

	/// <summary>Presses on a frame that runs no physics step (one in six at the default rates), then
	/// holds for one more frame.</summary>
	protected static void PressBetweenSteps (Vector3 world)
	{
		while (Time.frameCount % 6 != 0) Host.Frame();
		Press(world);
		Host.Frame();
	}

	protected void StartServer ()
	{
		server = new QuizServerRun();
	}
}

/// <summary>The quiz server stand-in on a free loopback port, with its own log file.</summary>
public sealed class QuizServerRun : IDisposable
{
	public readonly string url, log = Path.GetTempFileName();
	readonly HttpListener listener;

	public QuizServerRun ()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		url = "http://127.0.0.1:" + port;
		listener = QuizServer.Start(port, Path.Combine(AppContext.BaseDirectory, "quiz.txt"), log, TextWriter.Null);
	}

	public string[] Lines (string kind)
	{
		return File.ReadAllLines(log).Where(l => l.StartsWith(kind + " ")).ToArray();
	}

	public void Stop () { listener.Close(); }

	public void Dispose ()
	{
		if (listener.IsListening) listener.Close();
		File.Delete(log);
	}
}
