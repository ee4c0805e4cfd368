/*
 * Checks the physics and flow rules that the lessons share. Each test builds a small scene inside
 * `Load`, then steps the `Host` frame by frame or by seconds, then asserts on positions,
 * velocities, flags and panel alphas. The expected numbers are computed by hand from gravity
 * strength 0.01 × m / r². Static state such as `Gravity.timeFactor`, `ObjectListSystem` and the
 * singleton instances is read straight after the frames run.
 */
using UnityEngine;
using Xunit;

// The rules the lessons rest on: the two gravity integrators, the push after a touch, the failed
// collision's reset, the accretion area, and the way to the quiz.
public class LessonRuleTests : GameTest
{
	/// <summary>
	/// Makes a size-1 ball through `Ball`, then sets its mass, so the bodies in these tests differ
	/// only in position and mass.
	/// </summary>
	static NewtonBody Body (string name, Vector3 position, float mass)
	{
		NewtonBody body = Ball<NewtonBody>(name, position, 1).GetComponent<NewtonBody>();
		body.mass = mass;
		return body;
	}

	[Fact]
	public void Gravity_pulls_free_bodies_with_g_m_over_r2_velocity_first_scaled_by_timeFactor_and_leaves_collided_ones ()
	{
		Load("4", () =>
		{
			Add<TestListSystem>("Bodies");
			Body("A", Vector3.zero, 100);
			Body("B", new Vector3(2, 0, 0), 300);
			// C is flagged as already collided, so it must not move. It still pulls on A, which is
			// where A's y velocity comes from.
			Body("C", new Vector3(0, 5, 0), 100).collisionFlag = true;
			Add<Gravity>("Gravity");
		});
		// `timeFactor` is static, so it is set after `Load` and holds for both frames.
		Gravity.timeFactor = 2;
		Host.Frame();
		Host.Frame();

		NewtonBody a = GameObject.Find("A").GetComponent<NewtonBody>();
		// This is one step's worth of pull from B on A. With r = 2, 0.01 × 300 / 4 = 0.75, and
		// 0.75 × 0.04 = 0.03.
		Assert.Equal(0.01f * 300 / 4 * 0.04f, a.velocity.x, 6);
		// This is C's pull on A along y. With r = 5, 0.01 × 100 / 25 × 0.04 = 0.0016.
		Assert.Equal(0.01f * 100 / 25 * 0.04f, a.velocity.y, 6);
		// The position equals the new velocity times the same 0.04. This only holds if velocity is
		// updated before position within the step.
		Assert.Equal(a.velocity.x * 0.04f, a.transform.position.x, 7);
		Assert.True(GameObject.Find("B").GetComponent<NewtonBody>().velocity.x < 0f);
		Assert.Equal(Vector3.zero, GameObject.Find("C").GetComponent<NewtonBody>().velocity);
		Assert.Equal(5f, GameObject.Find("C").transform.position.y);
	}

	/// <summary>
	/// Unlike `Body`, this adds no ball. The body only gets a `groupSignal`, which the accretion
	/// list system uses to sort it into a region.
	/// </summary>
	static NewtonBody RegionBody (string name, Vector3 position, float mass)
	{
		NewtonBody body = Go(name).AddComponent<NewtonBody>();
		body.transform.position = position;
		body.mass = mass;
		body.gameObject.AddComponent<groupSignal>();
		return body;
	}

	[Fact]
	public void Accretion_bodies_outside_the_centre_fall_toward_the_centre_regions_mass_centre ()
	{
		Load("6", () =>
		{
			Add<CenterMarkerMov>("CenterMarker");
			Add<ObjectListSystem>("Lists");
			Add<Gravity_DontStop>("Gravity");
			// The two inner bodies have masses 100 and 300 at x = −2 and x = 2. Their mass centre
			// is (−200 + 600) / 400 = 1, so the marker's target is (1, 0, 0).
			RegionBody("Inner1", new Vector3(-2, 0, 0), 100);
			RegionBody("Inner2", new Vector3(2, 0, 0), 300);
			// Seen from the mass centre at (1, 0, 0), Outer is offset by (30, 0, 30). That gives
			// r² = 1800 and a pull direction of (−0.7071, 0, −0.7071).
			RegionBody("Outer", new Vector3(31, 0, 30), 1);
		});
		Host.Frame();
		Host.Frame();

		// Only the inner region's bodies count toward `CenterMass`, so Outer's mass of 1 is left
		// out.
		Assert.Equal(400f, ObjectListSystem.CenterMass);
		Assert.Equal(new Vector3(1, 0, 0), ObjectListSystem.CenterMarker.targetPosition);
		Vector3 pull = GameObject.Find("Outer").GetComponent<NewtonBody>().velocity;
		Assert.Equal(-0.7071f, pull.normalized.x, 3);
		Assert.Equal(-0.7071f, pull.normalized.z, 3);
		// The pull is 0.01 × 400 / 1800 × 0.02 ≈ 0.0000444 per step. The 0.02 step carries no time
		// factor here.
		Assert.Equal(0.01f * 400 / 1800 * 0.02f, pull.magnitude, 6);
	}

	[Fact]
	public void A_body_beyond_the_60_unit_area_is_destroyed_and_leaves_its_list ()
	{
		Load("6", () =>
		{
			Add<CenterMarkerMov>("CenterMarker");
			Add<ObjectListSystem>("Lists");
			// Near at x = 20 lies inside the 60-unit area. It is outside the |x|, |z| < 15 centre
			// square, so it lands in list 1. Far at x = 70 lies beyond the area.
			RegionBody("Near", new Vector3(20, 0, 0), 1).gameObject.AddComponent<particleDestroy>();
			RegionBody("Far", new Vector3(70, 0, 0), 1).gameObject.AddComponent<particleDestroy>();
		});
		Host.Frame();
		Host.Frame();
		Assert.Null(GameObject.Find("Far"));
		Assert.NotNull(GameObject.Find("Near"));
		Assert.Equal(1, ObjectListSystem.count);
		// Far is gone, so Near is the first and only entry in the outer list.
		Assert.Equal(GameObject.Find("Near").GetComponent<NewtonBody>(), ObjectListSystem.instance.bodies[1][0]);
	}

	[Fact]
	public void A_touch_on_the_planet_pushes_every_body_out_by_the_same_factor_toward_the_5_unit_ring ()
	{
		CoreColiision4 core = null;
		Load("6", () =>
		{
			core = Ball<CoreColiision4>("PlanetCenter", Vector3.zero, 2).GetComponent<CoreColiision4>();
			core.PlanetCenter = core.gameObject.AddComponent<Animator>();
			core.size = 3;
			core.objects = new GameObject[3];
			for (int i = 0; i < 3; i++)
			{
				float angle = i * 2f;
				// The three bodies sit on a ring of radius 3 in the y–z plane, at angles 0, 2 and
				// 4 radians.
				core.objects[i] = Body("Body" + i, new Vector3(0, 3 * Mathf.Sin(angle), 3 * Mathf.Cos(angle)), 1).gameObject;
				Disabled(core.objects[i].AddComponent<PinPointTransform>());
			}
		});
		Host.Frame();
		// `touched` sets the animator flag. `objectsFarAway` starts the push outward that
		// `farFlag` tracks.
		core.touched();
		core.objectsFarAway();
		Assert.True(core.PlanetCenter.GetBool("isTouched"));
		Host.Run(0.1f);

		// Partway through, the radius must lie strictly between 3 and 5. Every body must share it,
		// which shows they all move by the same factor.
		float radius = core.objects[0].transform.position.magnitude;
		Assert.InRange(radius, 3.1f, 4.9f);
		foreach (GameObject body in core.objects)
			Assert.Equal(radius, body.transform.position.magnitude, 4);
		Assert.True(RunUntil(() => !core.farFlag, 1f));
		foreach (GameObject body in core.objects)
		{
			// Once `farFlag` clears, each body rests at 3 + 2 × 0.96 = 4.92, which is 96% of the
			// way from the 3-unit ring to the 5-unit ring.
			Assert.Equal(3f + 2f * 0.96f, body.transform.position.magnitude, 3);
			Assert.False(body.GetComponent<NewtonBody>().collisionFlag);
		}
		Assert.False(core.touchFlag);
	}

	/// <summary>
	/// Returns a disabled `TweenColor` on a sprite. The fail test watches its `enabled` flag to
	/// learn that the failure effect has started.
	/// </summary>
	static TweenColor Tint (string name)
	{
		TweenColor tween = Add<TweenColor>(name);
		tween.gameObject.AddComponent<UISprite>();
		tween.enabled = false;
		return tween;
	}

	[Fact]
	public void Two_planets_that_collide_without_Start_fail_and_everything_returns_to_its_start ()
	{
		GameObject gravity = null;
		Load("3", () =>
		{
			NGUI_ButtonNext next = NextButton();
			next.Script = new[] { Add<UIPanel>("Script1").gameObject };
			next.ScriptOn = new[] { false };
			TouchScale scale = MainCamera(new Vector3(0, 3, -20), Vector3.zero, true).gameObject.AddComponent<TouchScale>();
			Add<TestListSystem>("Bodies");
			NewtonBody fixedPlanet = Body("PlanetFixed", Vector3.zero, 1000);
			NewtonBody massPlanet = Body("PlanetMass", new Vector3(0, 4, 0), 1000);
			scale.obTransform = massPlanet.transform;
			gravity = Go("Gravity");
			gravity.AddComponent<Gravity>();
			// Gravity starts inactive. The Start button's `OnClick` is never called, so the
			// collision that follows happens without Start.
			gravity.SetActive(false);
			StateSystem_2 system = Add<StateSystem_2>("StateSystem");
			system.navi = Add<Navigator>("Navigator");
			system.label1 = Go("Label1");
			system.label2 = Go("Label2");
			system.label3 = Go("Label3");
			system.bang = Go("Bang");
			system.gravity = gravity;
			system.fixedM = fixedPlanet;
			system.massM = massPlanet;
			system.trail = Add<TrailRenderer>("Trail");
			system.trail2 = Add<TrailRenderer>("Trail2");
			system.timePanel = Add<UIPanel>("TimePanel");
			system.timePanel.gameObject.AddComponent<TweenAlpha>();
			for (int i = 0; i < 3; i++) Go("Time" + i, system.timePanel.gameObject);
			system.cameraAnim = Add<Animator>("CameraAnimator");
			CollisionPosition position = Add<CollisionPosition>("CollisionPosition");
			position.PlanetFixed = fixedPlanet;
			position.PlanetMass = massPlanet;
			position.Mass = Tint("MassTint");
			position.rim = Tint("Rim");
			position.overlay = Tint("Overlay");
			position.fixedE = Tint("FixedTint");
			position.frag = Add<ParticleSystem>("Fragments");
			system.colPosi = position;
			system.next = next;
			system.startButton = Add<BoxCollider>("StartButton");
			system.startButton.gameObject.AddComponent<UIButton>();
			// The two `UIButton` components are kept apart by index. The second one, `[1]`, is the
			// one whose `normalSprite` is checked after the reset.
			system.startButton.gameObject.AddComponent<UIButton>();
			ButtonStart_2 start = Add<ButtonStart_2>("Start");
			start.gameObject.AddComponent<UIPanel>();
			start.gravity = gravity;
			start.timeTuto = Go("TimeTutorial");
			start.time = system.timePanel;
			start.sp = Disabled(Add<ScriptPanel>("Script"));
			Collision collision = Add<Collision>("Collision");
			collision.Planet = fixedPlanet;
			collision.Particle_effect = Go("Effect");
			collision.touchS = scale;
			collision.stateS = system;
			collision.control = start;
			collision.failPanel = Add<PanelAppear>("Fail");
			collision.failPanel.gameObject.AddComponent<UIPanel>().alpha = 0f;
		});
		Host.Frame();
		// Switching gravity on directly lets the two 1000-mass planets, 4 units apart, fall
		// together.
		gravity.SetActive(true);
		NewtonBody massPlanet = GameObject.Find("PlanetMass").GetComponent<NewtonBody>();
		// `MassTint` becoming enabled marks the moment of failure. Everything asserted after this
		// is the reset state.
		Assert.True(RunUntil(() => GameObject.Find("MassTint").GetComponent<TweenColor>().enabled, 5f));

		// After the reset, gravity is off again, the moving planet is back at (0, 4, 0) with zero
		// velocity, and its collided flag is cleared.
		Assert.False(gravity.activeSelf);
		Assert.False(massPlanet.collisionFlag);
		Assert.Equal(new Vector3(0, 4, 0), massPlanet.transform.position);
		Assert.Equal(Vector3.zero, massPlanet.velocity);
		Assert.False(GameObject.Find("CollisionPosition").GetComponent<CollisionPosition>().done);
		Assert.False(GameObject.Find("Trail").GetComponent<TrailRenderer>().enabled);
		Assert.Equal("btn_bs_bg_long", GameObject.Find("StartButton").GetComponents<UIButton>()[1].normalSprite);
		Host.Run(0.5f);
		// Within half a second the fail panel fades in. The Next button's collider stays off, so
		// the lesson cannot advance.
		Assert.True(GameObject.Find("Fail").GetComponent<UIPanel>().alpha > 0.9f);
		Assert.False(NGUI_ButtonNext.instance.GetComponent<BoxCollider>().enabled);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void The_menu_map_and_the_last_lesson_step_lead_to_the_quiz_through_the_redirect_panel ()
	{
		// Scenes 1, 2 and 3 use this same builder. Each has one script step, a menu with four map
		// entries and a hidden redirect panel.
		System.Action lesson = () =>
		{
			NGUI_ButtonNext next = NextButton();
			next.Script = new[] { Add<UIPanel>("Script1").gameObject };
			next.ScriptOn = new[] { false };
			NGUI_ButtonMenu menu = Add<NGUI_ButtonMenu>("MenuButton");
			menu.menu = Add<UIPanel>("Menu").gameObject;
			for (int i = 0; i < 4; i++) Add<NGUI_Menu>("Map" + i);
			Add<RedirectManager>("Redirect").panel = Add<UIPanel>("RedirectPanel");
			GameObject.Find("RedirectPanel").GetComponent<UIPanel>().alpha = 0f;
		};
		// The `GlobalMethod` from the logo scene is expected to outlive the later scene loads,
		// since it is asked for the scene number at the end.
		Host.AddScene("Logo", () => Add<GlobalMethod>("GlobalMethod"));
		Host.AddScene("1", lesson);
		Host.AddScene("2", lesson);
		Host.AddScene("3", lesson);
		Host.AddScene("quiz", () => {});
		Host.LoadScene("Logo");
		Host.LoadScene("2");
		UIPanel redirect = GameObject.Find("RedirectPanel").GetComponent<UIPanel>();

		// From scene 2, `Map3` does not load a scene. Instead it shows the redirect panel and
		// hides the menu.
		GameObject.Find("Map3").SendMessage("OnClickMap");
		Assert.Equal(1f, redirect.alpha);
		Assert.Equal(0f, GameObject.Find("Menu").GetComponent<UIPanel>().alpha);
		RedirectManager.instance.OnClickClose();
		Assert.Equal(0f, redirect.alpha);
		// `Map2` loads the scene named "3", one frame later.
		GameObject.Find("Map2").SendMessage("OnClickMap");
		Host.Frame();
		Assert.Equal("3", Application.loadedLevelName);

		// Scene 3 has a single script step, so pressing Next at that last step opens the redirect
		// panel instead of loading a scene.
		NGUI_ButtonNext.instance.gameObject.SendMessage("NextOnClick");
		Host.Frame();
		Assert.Equal(1f, GameObject.Find("RedirectPanel").GetComponent<UIPanel>().alpha);
		RedirectManager.instance.OnClickQuiz();
		Host.Frame();
		Assert.Equal("quiz", Application.loadedLevelName);
		// After the quiz loads, `ReturnSceneNumber` is expected to give "-2".
		Assert.Equal("-2", GlobalMethod.instance.ReturnSceneNumber());
	}
}
