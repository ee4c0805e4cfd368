using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The lessons: the globe, the colliding planets, the orbit, the velocity arrows, accretion, the
// throw and fall, and the satellite and UFO.
public class LessonTests : GameTest
{
	/// <summary>
	/// Builds the object active and then switches it off. Tests use this to check that a step turns
	/// something on.
	/// </summary>
	static GameObject Hidden (string name, GameObject parent = null)
	{
		GameObject go = Go(name, parent);
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// Next counts as unlocked when its `BoxCollider` is enabled. It twinkles when the `TweenAlpha`
	/// on its parent is enabled.
	/// </summary>
	static bool NextUnlocked () { return NGUI_ButtonNext.instance.GetComponent<BoxCollider>().enabled; }
	static bool NextTwinkles () { return NGUI_ButtonNext.instance.transform.parent.GetComponent<TweenAlpha>().enabled; }

	/// <summary>
	/// Builds the globe scene: a perspective camera, the earth as a size-4 ball, and three tappable
	/// balls for the bus, ship and cloud. These are all wired into `MainCameraWork`, `ObjectClick`
	/// and `MainCameraLookAt`, which hold references to one another.
	/// </summary>
	static MainCameraWork Globe ()
	{
		Camera camera = MainCamera(new Vector3(0, 0, -10), Vector3.zero, true);
		NextButton();
		TutorialPanel tutorial = Tutorial();
		Blur();
		RotatePlane plane = Add<RotatePlane>("RotatePlane");
		plane.panel = Go("RotatePanel").transform;
		GameObject earth = Ball<Transform>("Earth", Vector3.zero, 4, false).gameObject;
		ObjectClick click = Add<ObjectClick>("ObjectClick");
		click.bus = Ball<Transform>("Bus", new Vector3(0, 0, -3), 1, false).gameObject;
		click.ship = Ball<Transform>("Ship", new Vector3(3, 2, -3), 1, false).gameObject;
		click.cloud = Ball<Transform>("Cloud", new Vector3(-3, 2, -3), 1, false).gameObject;
		click.sprite = Add<UISprite>("TutorialButton");
		click.sprite.gameObject.AddComponent<BoxCollider>();
		tutorial.click = click;
		MainCameraWork work = Add<MainCameraWork>("CameraWork");
		work.mainCamera = camera;
		work.objectClick = click;
		work.rotatePlane = plane;
		work.earth = earth;
		work.arrowBus = Hidden("ArrowBus");
		work.arrowShip = Hidden("ArrowShip");
		work.arrowCloud = Hidden("ArrowCloud");
		work.gyroBus = Add<UIPanel>("GyroBus");
		work.uiCamera = Add<Camera>("UICamera");
		work.imageBus = Add<UISprite>("ImageBus");
		work.ui_bus = Go("BusUI");
		work.BusInRotatePlane = Go("BusInPlane");
		work.BusHandle = new[] { Go("Handle") };
		// The bus handle's hinge joint is present but disabled.
		Disabled(work.BusHandle[0].AddComponent<HingeJoint2D>());
		click.mainCameraWork = work;
		MainCameraLookAt look = Add<MainCameraLookAt>("LookAt");
		look.mainCamera = camera;
		look.objectClick = click;
		look.mainCameraWork = work;
		return work;
	}

	[Fact]
	public void Globe_tapping_the_bus_zooms_in_and_tapping_the_earth_passes_the_step ()
	{
		MainCameraWork work = null;
		Load("1", () =>
		{
			work = Globe();
			StateSystem_1 steps = Add<StateSystem_1>("StateSystem");
			steps.mainCamWork = work;
			steps.navi = Add<Navigator>("Navigator");
			steps.navi.size = 3;
			steps.navi.state = 2;
			steps.navi.dots = new[] { Add<UISprite>("Dot1"), Add<UISprite>("Dot2"), Add<UISprite>("Dot3") };
			foreach (UISprite dot in steps.navi.dots) dot.gameObject.AddComponent<TweenAlpha>();
			steps.script = Disabled(Add<ScriptPanel>("Script"));
			steps.label1 = Go("Label1");
			steps.label2 = Hidden("Label2");
			TouchManage touch = Add<TouchManage>("TouchManage");
			touch.earth = work.earth;
			touch.busUI = work.ui_bus;
			touch.camWork = work;
			touch.success = Add<PanelAppear>("Success");
			touch.success.gameObject.AddComponent<UIPanel>().alpha = 0f;
			touch.success.child1 = Add<UISprite>("SuccessText", touch.success.gameObject).gameObject;
			touch.success.child2 = Add<UISprite>("SuccessStar", touch.success.gameObject).gameObject;
			touch.fail = Add<PanelAppear>("Fail");
			touch.fail.gameObject.AddComponent<UIPanel>().alpha = 0f;
		});
		// Four seconds of intro bring the camera work into `STATE_BUS`.
		Host.Run(4f);
		Assert.Equal(work.STATE_BUS, work.STATE);

		GameObject.Find("Navigator").GetComponent<Navigator>().NextState();
		Host.Run(0.05f);
		Assert.True(GameObject.Find("Label2").activeSelf);
		// Advancing the navigator shows `Label2`. Camera work then moves on to `STATE_START`, in
		// which the rotate plane turns on every frame.
		Assert.True(RunUntil(() => work.STATE == work.STATE_START, 5f));
		Quaternion turning = work.rotatePlane.transform.rotation;
		Host.Frame();
		Assert.NotEqual(turning.eulerAngles, work.rotatePlane.transform.rotation.eulerAngles);

		// This taps the bus ball at (0, 0, −3). Zooming to the bus keeps Next locked, stops the
		// plane's rotation and narrows the orthographic size to 0.8 once `factor` reaches 1.
		Press(new Vector3(0, 0, -3));
		Release();
		Assert.True(work.objectClick.busClickFlag);
		Assert.False(NextUnlocked());
		Assert.True(RunUntil(() => work.factor == 1f, 2f));
		Assert.True(work.arrowBus.activeSelf);
		Assert.False(work.rotatePlane.rotateFlag);
		Assert.Equal(0.8f, Camera.main.orthographicSize, 3);

		// Tapping (1.2, 0, 0) hits the earth ball. This passes the step: Next unlocks, the success
		// panel fades in, and `factor` starts falling back below 1.
		Press(new Vector3(1.2f, 0, 0));
		Release();
		Assert.True(NextUnlocked());
		Host.Run(0.5f);
		Assert.True(GameObject.Find("Success").GetComponent<UIPanel>().alpha > 0.9f);
		Assert.True(work.factor < 1f);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void In_the_bus_the_handles_swing_with_the_tilt_up_to_45_degrees_and_hold_still_when_the_phone_lies_flat ()
	{
		MainCameraWork work = null;
		Load("1", () =>
		{
			work = Globe();
			gyroTest gyro = Add<gyroTest>("Gyro");
			gyro.target = Go("GyroTarget").transform;
			gyro.gyroBus = work.gyroBus;
		});
		Transform handle = work.BusHandle[0].transform;
		// The gravity vector is tilted about 0.3 along both x and z.
		Input.gyro.gravity = new Vector3(0.3f, -0.9f, 0.3f);
		Input.gyro.attitude = Quaternion.Euler(20, 0, 20);
		Host.Run(2f);
		Assert.True(Input.gyro.enabled);
		// The first attitude gives the handle −20°, which reads back as 340.
		Assert.Equal(340f, handle.localEulerAngles.z, 0);
		// The gyro target follows 5 × the gravity's x and y: (1.5, −4.5, 0).
		Assert.Equal(new Vector3(1.5f, -4.5f, 0), GameObject.Find("GyroTarget").transform.position);

		Input.gyro.attitude = Quaternion.Euler(0, 340, 0);
		Host.Run(1f);
		// A steeper attitude is clamped at −45°, which reads back as 315.
		Assert.Equal(315f, handle.localEulerAngles.z, 0);

		// With the phone lying flat, the gravity points along −z. The handle keeps its last angle
		// and the target falls back to (0, −1, 0).
		Input.gyro.gravity = new Vector3(0, 0, -1);
		Input.gyro.attitude = Quaternion.identity;
		Host.Run(1f);
		Assert.Equal(315f, handle.localEulerAngles.z, 0);
		Assert.Equal(new Vector3(0, -1, 0), GameObject.Find("GyroTarget").transform.position);
	}

	/// <summary>
	/// Like the helper in the rules tests, but the ball size is given as well as the mass.
	/// </summary>
	static NewtonBody Body (string name, Vector3 position, float scale, float mass)
	{
		NewtonBody body = Ball<NewtonBody>(name, position, scale).GetComponent<NewtonBody>();
		body.mass = mass;
		return body;
	}

	[Fact]
	public void Two_planets_the_sized_one_started_falls_onto_the_fixed_one_and_Collision_unlocks_Next ()
	{
		Load("3", () =>
		{
			NextButton().successPanel = Add<UIPanel>("SuccessPanel");
			TouchScale scale = MainCamera(new Vector3(0, 3, -20), Vector3.zero, true).gameObject.AddComponent<TouchScale>();
			Add<TestListSystem>("Bodies");
			NewtonBody fixedPlanet = Body("PlanetFixed", Vector3.zero, 2, 1000);
			NewtonBody massPlanet = Body("PlanetMass", new Vector3(0, 6, 0), 2, 1);
			scale.obTransform = massPlanet.transform;
			MassPosition massPosition = massPlanet.gameObject.AddComponent<MassPosition>();
			massPosition.mo3 = scale;
			massPlanet.gameObject.AddComponent<TouchPosition>().touchS = scale;
			GameObject gravity = Hidden("Gravity");
			gravity.AddComponent<Gravity>();
			ButtonStart_2 start = Add<ButtonStart_2>("Start");
			start.gameObject.AddComponent<UIPanel>();
			start.gravity = gravity;
			start.timeTuto = Hidden("TimeTutorial");
			start.time = Add<UIPanel>("Time");
			start.sp = Disabled(Add<ScriptPanel>("Script"));
			Collision collision = Add<Collision>("Collision");
			collision.Planet = fixedPlanet;
			collision.Particle_effect = Hidden("Bang");
			collision.touchS = scale;
			collision.control = start;
		});
		NewtonBody planet = GameObject.Find("PlanetMass").GetComponent<NewtonBody>();
		Host.Frame();
		Assert.False(NextUnlocked());

		// The mouse is held for four frames, moving up 10 pixels after each one. `TouchScale`
		// turns this into growth of the planet that `obTransform` points to.
		Input.mousePosition = new Vector3(100, 100, 0);
		Input.mouseHeld = true;
		for (int i = 0; i < 4; i++)
		{
			Host.Frame();
			Input.mousePosition += new Vector3(0, 10, 0);
		}
		Release();
		// The expected scale is 2 × 1.1^1.5 ≈ 2.307.
		float grown = 2f * (float)System.Math.Pow(1.1, 1.5);
		Assert.Equal(grown, planet.transform.localScale.x, 3);
		// Mass grows with the square of the scale and equals 1000 at scale 2, so here it is 2.307²
		// × 250 ≈ 1331, which is 1000 × 1.1³.
		Assert.Equal(grown * grown * 1000 / 4, planet.mass, 0);

		// Start has to be clicked before `MassPOnClick` for gravity to end up active.
		GameObject.Find("Start").GetComponent<ButtonStart_2>().OnClick();
		planet.GetComponent<MassPosition>().MassPOnClick();
		Assert.True(GameObject.Find("Gravity").activeSelf);
		NewtonBody fixedPlanet = GameObject.Find("PlanetFixed").GetComponent<NewtonBody>();
		// The fixed planet's collided flag is the signal. The grown planet must also be flagged,
		// and must have fallen below its starting height of 6.
		Assert.True(RunUntil(() => fixedPlanet.collisionFlag, 10f));
		Assert.True(planet.collisionFlag);
		Assert.True(planet.transform.position.y < 6f);
		Host.Frame();
		// One more frame lets `Collision` show the effect and unlock Next.
		Assert.True(GameObject.Find("Bang").activeSelf);
		Assert.True(NextUnlocked());
		Assert.True(NextTwinkles());
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void Orbit_holding_the_centre_gives_it_mass_by_distance_and_bends_the_satellite_path ()
	{
		Load("4", () =>
		{
			MainCamera(new Vector3(0, 20, 0), new Vector3(90, 0, 0), false);
			Add<TestListSystem>("Bodies");
			EarthTouch earth = Add<EarthTouch>("Earth");
			// The centre starts with mass 0, so it pulls on nothing until it is held. Its collider
			// is made solid.
			earth.center = Body("PlanetCenter", Vector3.zero, 2, 0).gameObject;
			earth.center.GetComponent<SphereCollider>().isTrigger = false;
			earth.satelite = Body("Satellite", new Vector3(5, 0, 0), 0.5f, 1);
			earth.gravity_effect = Go("GravityEffect");
			GameObject gravity = Hidden("Gravity");
			gravity.AddComponent<Gravity>();
			ButtonStart start = Add<ButtonStart>("StartButton");
			start.gravity = gravity;
			start.buttonStart = start.gameObject.AddComponent<Button>();
			// The listener is wired here by hand, so that invoking `onClick` runs the start code.
			start.buttonStart.onClick.AddListener(start.OnClickButtonStart);
			start.buttonReset = Add<Button>("ResetButton");
			start.buttonReset.gameObject.SetActive(false);
			earth.buttonStart = start.buttonStart;
			arrowLength_seconds arrows = earth.satelite.gameObject.AddComponent<arrowLength_seconds>();
			arrows.velocity = Go("Velocity").transform;
			arrows.acceleration = Go("Acceleration").transform;
			arrows.movement = Go("Movement").transform;
			arrows.velocity_change = Go("VelocityChange").transform;
			arrows.arrow = Go("Arrow").transform;
			arrows.centerBody = earth.center.GetComponent<NewtonBody>();
			ArrowAnimationCon animation = Add<ArrowAnimationCon>("ArrowAnimation");
			animation._Gravity = gravity.GetComponent<Gravity>();
			animation.ArrowA = animation.ArrowB = animation.ArrowC = animation.ArrowD = Add<Animator>("ArrowAnimator");
		});
		NewtonBody satellite = GameObject.Find("Satellite").GetComponent<NewtonBody>();
		NewtonBody centre = GameObject.Find("PlanetCenter").GetComponent<NewtonBody>();
		Host.Frame();
		Button startButton = GameObject.Find("StartButton").GetComponent<Button>();
		startButton.onClick.Invoke();
		Assert.False(startButton.enabled);
		Assert.True(GameObject.Find("ResetButton").activeSelf);
		Host.Run(0.5f);
		Assert.True(GameObject.Find("ArrowAnimator").GetComponent<Animator>().GetBool("isStart"));
		// Before any press, the satellite moves along z alone, reaching about 0.5 after 0.5 s
		// while its x velocity stays 0.
		Assert.Equal(0.5f, satellite.transform.position.z, 1);
		Assert.Equal(0f, satellite.velocity.x);

		// Holding the centre gives it mass 500 and shows the gravity effect. The satellite at x =
		// 5 then gains velocity toward the centre, along −x.
		Press(Vector3.zero);
		Assert.Equal(500f, centre.mass);
		Assert.True(GameObject.Find("GravityEffect").activeSelf);
		Host.Run(1f);
		Assert.True(satellite.velocity.x < -0.1f);
		Assert.True(GameObject.Find("Acceleration").transform.localScale.y > 0f);
		Release();
		// On release the mass drops back to 0. The velocity then stays exactly as it was and the
		// acceleration arrow shrinks to zero.
		Assert.Equal(0f, centre.mass);
		Vector3 coasting = satellite.velocity;
		Host.Run(0.5f);
		Assert.Equal(coasting, satellite.velocity);
		Assert.Equal(Vector3.zero, GameObject.Find("Acceleration").transform.localScale);
	}

	/// <summary>Lesson 5's velocity arrow, seen from above, heading along +x.</summary>
	static DynamicArrow1 Arrow (Vector3 position)
	{
		NextButton();
		Tutorial();
		MainCamera(new Vector3(0, 14, 0), new Vector3(90, 0, 0), false);
		GameObject go = Go("Arrow");
		go.transform.position = position;
		DynamicArrow1 arrow = go.AddComponent<DynamicArrow1>();
		arrow.bend = go.AddComponent<MegaBend>();
		arrow.ripple = go.AddComponent<MegaRipple>();
		arrow.head = Add<SpriteRenderer>("Head", go);
		arrow.position = Go("Pivot", go).transform;
		arrow.movePoint = Go("MovePoint", go).transform;
		// `movePoint` sits 5 units ahead along +x.
		arrow.movePoint.localPosition = new Vector3(5, 0, 0);
		arrow.arrowPoint = Go("ArrowPoint").transform;
		lookPoint look = Add<lookPoint>("LookPoint");
		look.dyArrow = arrow;
		arrow.lookPoint = look.transform;
		dotArrow dot = Add<dotArrow>("DotArrow", go);
		dot.arrowPoint = dot.head = arrow.arrowPoint;
		dot.arrowPosi = Go("DotHead", dot.gameObject).transform;
		dot.fixedPoint = arrow.position;
		arrow.dotArrow = dot;
		arrow.sphere = Add<SphereCollider>("Handle", go);
		return arrow;
	}

	static particleGroup Particles ()
	{
		particleGroup particles = Add<particleGroup>("Particles");
		particles.p1 = Go("P1").transform;
		particles.p2 = Go("P2").transform;
		particles.p3 = Go("P3").transform;
		return particles;
	}

	[Fact]
	public void Velocity_arrow_stops_at_the_mark_then_dragged_and_released_it_flies_the_new_way_and_unlocks_Next ()
	{
		DynamicArrow1 arrow = null;
		Load("5", () =>
		{
			// The arrow starts moving at (−5, 0, 0) with `go` already set.
			arrow = Arrow(new Vector3(-5, 0, 0));
			arrow.go = true;
			Dy_second second = arrow.gameObject.AddComponent<Dy_second>();
			second.particle = Particles();
			second.direct = Hidden("Direct");
		});
		// The arrow must stop at local x = 0 and become clickable within one second. Next stays
		// locked until the drag.
		Assert.True(RunUntil(() => !arrow.go && arrow.clickOn, 1f));
		Assert.Equal(0f, arrow.transform.localPosition.x);
		Assert.True(GameObject.Find("Direct") != null);
		Assert.False(NextUnlocked());

		// `PressBetweenSteps` is used where the press must land between frames so that `click` is
		// set at once.
		PressBetweenSteps(Vector3.zero);
		Assert.True(arrow.click);
		Point(new Vector3(0, 0, 4));
		Host.Run(0.1f);
		Release();
		Host.Run(0.2f);
		Assert.True(arrow.go);
		Assert.False(arrow.isCorect);
		// After the drag, the arrow flies in the unit direction (0.8, 0, 0.6), since 0.8² + 0.6² =
		// 1. It is not counted as correct, yet still reaches x > 20 and z > 14 and unlocks Next.
		Assert.Equal(0.8f, arrow.direction.x, 2);
		Assert.Equal(0.6f, arrow.direction.z, 2);
		Assert.True(RunUntil(NextUnlocked, 3f));
		Assert.True(arrow.transform.position.x > 20f && arrow.transform.position.z > 14f);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void On_the_hexagon_a_release_that_does_not_stick_fails_and_the_run_restarts_from_the_start ()
	{
		DynamicArrow1 arrow = null;
		Dy_third third = null;
		Load("5", () =>
		{
			TabScreenControl hint = Add<TabScreenControl>("Hint");
			hint.gameObject.AddComponent<UIPanel>();
			hint.gameObject.AddComponent<TweenAlpha>();
			// On the hexagon, the arrow starts at (−8, 0, 6). Only the sixth side is moved, to
			// (−8, 2, −4).
			arrow = Arrow(new Vector3(-8, 0, 6));
			third = arrow.gameObject.AddComponent<Dy_third>();
			third.control = hint;
			third.particle = Particles();
			third.posi = arrow.position;
			third.trail = arrow.gameObject.AddComponent<TrailRenderer>();
			third.fail = Add<PanelAppear>("Fail");
			third.fail.gameObject.AddComponent<UIPanel>().alpha = 0f;
			hexaPart[] sides = new hexaPart[6];
			for (int i = 0; i < 6; i++)
			{
				sides[i] = Add<hexaPart>("Hexa" + (i + 1));
				sides[i].gameObject.AddComponent<SpriteRenderer>();
				sides[i].dyArrow = arrow;
			}
			sides[5].transform.position = new Vector3(-8, 2, -4);
			third.hexa1 = sides[0];
			third.hexa2 = sides[1];
			third.hexa3 = sides[2];
			third.hexa4 = sides[3];
			third.hexa5 = sides[4];
			third.hexa6 = sides[5];
			arrow.third = third;
		});
		Host.Frame();
		// A press and release away from the arrow starts it moving. It stops on the first side in
		// state 1 at x ≈ −4.3688.
		Press(new Vector3(10, 0, 10));
		Release();
		Assert.True(arrow.go);
		Assert.True(RunUntil(() => third.state == 1, 1f));
		Assert.Equal(-4.3688f, arrow.transform.position.x, 3);
		Assert.True(third.hexa1.on);
		Assert.False(arrow.go);

		PressBetweenSteps(arrow.transform.position);
		Assert.True(arrow.click);
		Point(arrow.transform.position + new Vector3(0, 0, 4));
		Host.Run(0.1f);
		Release();
		Host.Run(0.3f);
		// A drag straight along +z does not stick. The side turns off and the fail panel starts to
		// appear.
		Assert.False(arrow.isCorect);
		Assert.False(third.hexa1.on);
		Assert.True(third.fail.GetComponent<UIPanel>().alpha > 0f);
		// For 1.8 s the trail stays off. Then the run restarts: state 0, trail on, and the arrow
		// back at local (−12.6, 0, −8.61).
		Host.Run(1.8f);
		Assert.False(third.trail.enabled);
		Assert.True(RunUntil(() => arrow.isCorect, 1.5f));
		Assert.Equal(0, third.state);
		Assert.True(third.trail.enabled);
		Assert.Equal(new Vector3(-12.6f, 0, -8.61f), arrow.transform.localPosition);
		// `movePoint` is placed at the sixth side's x and z, with y set to 0.
		Assert.Equal(new Vector3(-8, 0, -4), arrow.movePoint.position);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void Each_clone_of_the_velocity_arrow_is_a_grey_ghost_that_fades_once_eight_newer_ones_follow ()
	{
		Load("5", () =>
		{
			GameObject live = Go("LiveArrow");
			live.transform.position = new Vector3(1, 1, 1);
			live.transform.localScale = Vector3.one * 2;
			live.AddComponent<SpriteRenderer>();
			live.AddComponent<Animator>();
			Add<arrowClone>("Cloner").cObject = live;
		});
		arrowClone cloner = GameObject.Find("Cloner").GetComponent<arrowClone>();
		Host.Frame();
		GameObject[] clones = new GameObject[9];
		// Nine clones are made in a row. Clone 0 then has eight newer ones after it, and clone 1
		// has seven.
		for (int i = 0; i < 9; i++)
		{
			cloner.cloning();
			clones[i] = cloner.clone;
		}

		Assert.Equal("LiveArrow(Clone)", clones[0].name);
		// A clone keeps the live arrow's scale, sits 0.1 lower (y 0.9), and has its animator off
		// and its alpha at 0.6.
		Assert.Equal(0.9f, clones[0].transform.position.y, 4);
		Assert.Equal(2f, clones[0].transform.localScale.x);
		Assert.False(clones[0].GetComponent<Animator>().enabled);
		Assert.Equal(0.6f, clones[0].GetComponent<SpriteRenderer>().color.a);
		Host.Run(0.3f);
		// Only clone 0 starts fading. After 0.8 s in total it is destroyed, while clone 1 stays at
		// full ghost alpha.
		Assert.True(clones[0].GetComponent<SpriteRenderer>().color.a < 0.4f);
		Assert.Equal(0.6f, clones[1].GetComponent<SpriteRenderer>().color.a);
		Host.Run(0.5f);
		Assert.True(clones[0] == null);
		Assert.True(clones[1] != null);
	}

	/// <summary>
	/// Builds a hidden template that carries a trigger collider and the region, cleanup and
	/// positioning components. Spawned bodies and unions are cloned from it.
	/// </summary>
	static GameObject Prefab (string name, GameObject prefabs)
	{
		GameObject go = Go(name, prefabs);
		go.AddComponent<SphereCollider>().isTrigger = true;
		go.AddComponent<groupSignal>();
		go.AddComponent<particleDestroy>();
		go.AddComponent<positioning>();
		return go;
	}

	/// <summary>
	/// Builds lesson 6's accretion scene. The spawner clones the particle template under `Planets`.
	/// Touching particles merge into clones of `Union`, with base mass 100 and base scale 0.2.
	/// </summary>
	static void Accretion ()
	{
		NextButton();
		Add<CenterMarkerMov>("CenterMarker");
		Add<ObjectListSystem>("Lists");
		Add<Gravity_DontStop>("Gravity");
		GameObject prefabs = Hidden("Prefabs");
		GameObject union = Prefab("Union", prefabs);
		union.AddComponent<UnionScaler>();
		GameObject particle = Prefab("Particle", prefabs);
		particle.AddComponent<NewtonBody>();
		unionCollision merge = particle.AddComponent<unionCollision>();
		merge.union = union;
		merge.basicMass = 100;
		merge.basicScale = 0.2f;
		particleIsntantiateSystem spawner = Add<particleIsntantiateSystem>("Spawner");
		spawner.particle = particle;
		spawner.parent = Go("Planets");
		spawner.alarm = Add<Alarm>("Alarm");
		spawner.alarm.gameObject.AddComponent<UIPanel>().alpha = 0f;
		ButtonCreateDelay create = Add<ButtonCreateDelay>("CreateButton");
		create.gameObject.AddComponent<BoxCollider>();
		create.gameObject.AddComponent<UILabel>();
		create.sprite = Add<UISprite>("CreateSprite");
	}

	[Fact]
	public void Accretion_a_click_spawns_280_bodies_in_their_regions_and_two_touching_ones_merge_keeping_mass_and_momentum ()
	{
		Load("6", Accretion);
		Host.Frame();
		// One click spawns 280 bodies. Those inside the |x|, |z| < 15 square go in list 0 and the
		// rest in list 1. The click shows the alarm and turns off the create button.
		GameObject.Find("Spawner").GetComponent<particleIsntantiateSystem>().OnClick();
		Host.Frame();
		Assert.Equal(280, ObjectListSystem.count);
		foreach (NewtonBody body in ObjectListSystem.instance.bodies[0])
			Assert.True(Mathf.Abs(body.transform.position.x) < 15f && Mathf.Abs(body.transform.position.z) < 15f);
		Assert.All(ObjectListSystem.instance.bodies[1], b => Assert.False(Mathf.Abs(b.transform.position.x) < 15f && Mathf.Abs(b.transform.position.z) < 15f));
		Assert.Equal(1f, GameObject.Find("Alarm").GetComponent<UIPanel>().alpha);
		Assert.False(GameObject.Find("CreateButton").GetComponent<BoxCollider>().enabled);
		Assert.False(NextUnlocked());

		GameObject prefab = GameObject.Find("Spawner").GetComponent<particleIsntantiateSystem>().particle;
		// Two extra particles are placed 0.1 apart, far from the spawned cloud, so that they
		// overlap at scale 0.2.
		NewtonBody a = ((GameObject)Object.Instantiate(prefab, new Vector3(40, 0, 40), Quaternion.identity)).GetComponent<NewtonBody>();
		NewtonBody b = ((GameObject)Object.Instantiate(prefab, new Vector3(40.1f, 0, 40), Quaternion.identity)).GetComponent<NewtonBody>();
		a.transform.localScale = b.transform.localScale = Vector3.one * 0.2f;
		a.mass = 100;
		b.mass = 300;
		a.initialForwardSpeed = new Vector3(4, 0, 0);
		// The two particles get distinct `signalNum` values. The merged body is then read from b's
		// `unionCollision`.
		a.GetComponent<unionCollision>().signalNum = 1000;
		b.GetComponent<unionCollision>().signalNum = 1001;
		Host.Frame();
		Host.Frame();

		NewtonBody merged = b.GetComponent<unionCollision>().clone.GetComponent<NewtonBody>();
		Assert.Equal("Union(Clone)", merged.name);
		Assert.Equal(400f, merged.mass);
		// Momentum is conserved. A mass-100 body at speed 4 and a mass-300 body at rest give (100
		// × 4 + 0) / 400 = 1.
		Vector3 momentum = (a.velocity * 100 + b.velocity * 300) / 400;
		Assert.Equal(momentum.x, merged.initialForwardSpeed.x, 3);
		Assert.Equal(1f, merged.initialForwardSpeed.x, 1);
		// The merged body's parts leave the outer list. After 1.2 s the union has no children, is
		// itself in list 1, and has grown to scale 0.4.
		Assert.DoesNotContain(a, ObjectListSystem.instance.bodies[1]);
		Host.Run(1.2f);
		Assert.Equal(0, merged.transform.childCount);
		Assert.Contains(merged, ObjectListSystem.instance.bodies[1]);
		Assert.Equal(0.4f, merged.transform.localScale.x, 1);
		Assert.Empty(Host.errors);
	}

	/// <summary>
	/// Builds the throw scene. A size-1 body sits 6 units out along z from a size-2 planet, and a
	/// trigger rock sits at −6 with Unity gravity off. `DownGravityManager` later switches
	/// everything to falling.
	/// </summary>
	static void ThrowScene ()
	{
		NextButton();
		Tutorial();
		MainCamera(new Vector3(-20, 0, 0), new Vector3(0, 90, 0), false);
		StateSystem state = Add<StateSystem>("State");
		Add<TestListSystem>("Bodies");
		Add<Gravity>("Gravity");
		NewtonBody planet = Body("PlanetCenter", Vector3.zero, 2, 1);
		CoreColiision4 core = planet.gameObject.AddComponent<CoreColiision4>();
		core.PlanetCenter = planet.gameObject.AddComponent<Animator>();
		core.size = 1;
		NewtonBody body = Body("Body", new Vector3(0, 0, 6), 1, 1);
		body.gameObject.AddComponent<PinPointTransform>().core = core;
		core.objects = new[] { body.gameObject };
		ObjectMouseDrag drag = body.gameObject.AddComponent<ObjectMouseDrag>();
		drag.StateSystem = state;
		drag.target = planet.gameObject;
		DownGravity down = Add<DownGravity>("DownGravity");
		down.center = planet.gameObject;
		down.planet = new[] { body };
		down.arr_size = 1;
		GameObject rock = Go("Rock");
		rock.transform.position = new Vector3(0, 0, -6);
		rock.AddComponent<BoxCollider>().isTrigger = true;
		rock.AddComponent<Rigidbody>().useGravity = false;
		down.etc = new[] { rock.AddComponent<NewtonBody>() };
		down.etc_size = 1;
		DownGravityManager manager = Add<DownGravityManager>("DownButton");
		manager.CameraD = down;
		manager.StateSystemD = state;
		manager.ArrowCon = Add<ArrowControl>("Arrows");
		manager.ArrowCon.arrows = new[] { Go("Arrow") };
		manager.backBlack = Go("BackBlack");
		manager.backBlue = Hidden("BackBlue");
		manager.col = Add<BoxCollider>("DownCollider");
		// The down collider is parked far below so that nothing touches it.
		manager.col.transform.position = new Vector3(0, -1000, 0);
	}

	[Fact]
	public void Throw_a_dragged_body_released_flies_at_speed_20_hits_the_planet_and_then_falls ()
	{
		Load("6", ThrowScene);
		NewtonBody body = GameObject.Find("Body").GetComponent<NewtonBody>();
		CoreColiision4 core = GameObject.Find("PlanetCenter").GetComponent<CoreColiision4>();
		Host.Frame();
		Assert.Equal(1, StateSystem.State);

		// Pressing on the body and dragging it to (0, 3, 5) moves it there.
		Press(new Vector3(0, 0, 6));
		Assert.True(body.GetComponent<ObjectMouseDrag>().isClick);
		Point(new Vector3(0, 3, 5));
		Host.Frame();
		Assert.Equal(3f, body.transform.position.y, 2);
		Assert.Equal(5f, body.transform.position.z, 2);
		Release();
		// On release, the body flies at speed 20. Its z direction is opposite to the drag point's
		// z, so it heads back toward the planet.
		Assert.Equal(20f, body.velocity.magnitude, 2);
		Assert.Equal(-new Vector3(0, 3, 5).normalized.z, body.velocity.normalized.z, 2);

		// The hit sets `colFlag` and the planet's `isCollision`, lets the tutorial go on, and
		// marks the body as collided.
		Assert.True(RunUntil(() => core.colFlag, 1f));
		Assert.True(core.PlanetCenter.GetBool("isCollision"));
		Assert.True(TutorialPanel.goFlag);
		Assert.True(body.collisionFlag);

		Host.Run(0.5f);
		// Before `onDown`, the rock has not fallen.
		Assert.Equal(0f, GameObject.Find("Rock").transform.position.y, 3);
		// `onDown` moves to state 3, makes the planet solid, removes the arrows, shows the blue
		// background and gives the body a `Rigidbody`. After that the rock falls about 5 units in
		// one second.
		GameObject.Find("DownButton").GetComponent<DownGravityManager>().onDown();
		Assert.Equal(3, StateSystem.State);
		Assert.False(GameObject.Find("PlanetCenter").GetComponent<SphereCollider>().isTrigger);
		Assert.Null(GameObject.Find("Arrow"));
		Assert.True(GameObject.Find("BackBlue").activeSelf);
		Assert.NotNull(body.GetComponent<Rigidbody>());
		Transform rock = GameObject.Find("Rock").transform;
		Host.Run(1f);
		Assert.InRange(rock.position.y, -5.5f, -4.5f);
	}

	[Fact]
	public void Satellite_released_gauge_starts_Gravity_and_hitting_the_UFO_shows_success_and_unlocks_Next ()
	{
		Load("2", () =>
		{
			NextButton().successPanel = Add<UIPanel>("NextSuccess");
			MainCamera(new Vector3(0, 0, -20), Vector3.zero, false);
			Add<TestListSystem>("Bodies");
			NewtonBody planet = Body("Planet", Vector3.zero, 4, 1000);
			planet.GetComponent<SphereCollider>().isTrigger = false;
			// The satellite starts 2 units to the left of the UFO on the same height, moving +x at
			// 2.
			Body("Satellite", new Vector3(0, 4, 0), 0.5f, 1).initialForwardSpeed = new Vector3(2, 0, 0);
			Gravity gravity = Hidden("Gravity").AddComponent<Gravity>();
			Alien alien = Ball<Alien>("Alien", new Vector3(2, 4, 0), 1).GetComponent<Alien>();
			alien.gravity = gravity;
			alien.panel = Add<UFOAnimCon>("UFO");
			alien.panel.gameObject.AddComponent<Animator>();
			alien.panel.bg = Add<UISprite>("UFOBackground").gameObject;
			alien.panel.ray = Add<UISprite>("UFORay").gameObject;
			alien.panel.panel = Add<UIPanel>("UFOPanel").gameObject;
			alien.panel.gravity = gravity;
			TouchStart touch = planet.gameObject.AddComponent<TouchStart>();
			touch.Gravity = gravity;
			touch.GravityEffect = Go("GravityEffect");
			for (int i = 0; i < 4; i++)
			{
				Disabled(Add<AnimationControl>("Effect" + i, touch.GravityEffect));
				Disabled(touch.GravityEffect.transform.GetChild(i).gameObject.AddComponent<Animator>());
			}
			touch.bar = Hidden("Bar");
			touch.bar.AddComponent<UISprite>();
			Disabled(touch.bar.AddComponent<TweenAlpha>());
			touch.timeButtons = Disabled(Add<TweenAlpha>("TimeButtons"));
			touch.timeButtons.gameObject.AddComponent<UIPanel>().alpha = 0f;
			touch.CameraCon = Add<MainCameraControl>("CameraControl");
			touch.CameraCon.gameObject.AddComponent<Animator>();
			touch.retryPanel = Add<UIPanel>("Retry");
			Add<PanelManager>("PanelManager").successPanel = Add<UIPanel>("Success");
			GameObject.Find("Success").GetComponent<UIPanel>().alpha = 0f;
		});
		TouchStart start = TouchStart.instance;
		Host.Frame();
		Assert.False(NextUnlocked());

		// Pressing the planet starts the gauge. After 0.5 s it reads between 0.2 and 0.3, and
		// gravity stays inactive until release.
		PressBetweenSteps(Vector3.zero);
		Assert.True(start.Done);
		Assert.True(start.bar.activeSelf);
		Host.Run(0.5f);
		Assert.InRange(start.gaugeValue, 0.2f, 0.3f);
		Assert.False(start.Gravity.gameObject.activeSelf);
		// Release turns gravity on, starts the camera animation and fades in the time buttons.
		Release();
		Host.Frame();
		Assert.True(start.Gravity.gameObject.activeSelf);
		Assert.True(start.CameraCon.GetComponent<Animator>().GetBool("isStart"));
		Assert.True(start.timeButtons.enabled);

		// Hitting the UFO destroys it within 2 s and sets state 1. It also disables the `Gravity`
		// component while the UFO animation plays, and shows success half a second later.
		Assert.True(RunUntil(() => GameObject.Find("Alien") == null, 2f));
		Assert.Equal(1, start.state);
		Assert.False(start.Gravity.enabled);
		Assert.True(GameObject.Find("UFO").GetComponent<Animator>().GetBool("Start"));
		Host.Run(0.5f);
		Assert.Equal(1f, PanelManager.instance.successPanel.alpha);
		Assert.True(NextUnlocked());
		Assert.True(NextTwinkles());

		// Once the UFO panel fades out, the `Gravity` component is enabled again within 0.4 s.
		GameObject.Find("UFO").GetComponent<UFOAnimCon>().PanelFadeOut();
		Host.Run(0.4f);
		Assert.True(start.Gravity.enabled);
		Assert.Empty(Host.errors);
	}
}
