/*
 * Play tests for the Tutorial level drive it through fed input and whole frames, then check
 * positions, components and log text of named objects. Each test starts from the fresh state that
 * GameTest builds and loads a level. It feeds input before calling Frames, since fed input counts
 * only from the next frame. At the default 1/60 s per frame, 60 frames make one second, and most
 * expected distances rest on that.
 */
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	static Transform Player
	{
		// Find returns only active objects, so this throws once no active object is named Player.
		get { return GameObject.Find("Player").transform; }
	}

	[Fact]
	public void KeyboardAxesAndDPadOffsetMoveThePlayer ()
	{
		Load("Tutorial");
		Host.SetAxis("Vertical", 1);
		// One second of full forward input; the range expects about 6 units travelled with no
		// sideways drift.
		Frames(60);
		Assert.InRange(Player.position.z, 5.8f, 6.01f);
		Assert.Equal(0, Player.position.x, 3);

		Load("Tutorial", RuntimePlatform.Android);
		Touch(TouchPhase.Began, 150, 150);
		Assert.NotNull(GameObject.Find("Joystick"));
		// The finger moves from its start at (150, 150) to (200, 400) with delta (50, 250); after
		// 30 frames the player's x is expected to be half its z.
		Touch(TouchPhase.Moved, 200, 400, 50, 250);
		Frames(30);
		Assert.Equal(0.5f, Player.position.x / Player.position.z, 3);
		// Lifting the finger must stop the player at once and remove the Joystick object.
		Touch(TouchPhase.Ended, 200, 400);
		Vector3 stopped = Player.position;
		Frames(10);
		Assert.Equal(stopped, Player.position);
		Assert.Null(GameObject.Find("Joystick"));
	}

	[Fact]
	public void MouseTurnsThePlayer ()
	{
		Load("Tutorial");
		Host.SetAxis("Mouse X", 2);
		Frames(1);
		Assert.Equal(30, Player.eulerAngles.y, 3);
		Host.SetAxis("Mouse X", 0);
		Host.SetAxis("Mouse Y", 1);
		Frames(1);
		// Mouse X of 2 gives 30 degrees of yaw in one frame. Mouse Y of 1 gives 345, that is -15
		// wrapped into 0 to 360, while the yaw stays at 30.
		Assert.Equal(345, Player.eulerAngles.x, 3);
		Assert.Equal(30, Player.eulerAngles.y, 3);
	}

	[Fact]
	public void FireSpendsOneRoundEachIntervalAndIsSafeWithoutWeapons ()
	{
		Load("Tutorial");
		Host.SetButton("Fire1", true);
		Frames(18);
		Assert.Equal(28, Get<M_Weapon>("Weapon0").ammo);

		// A scene is a delegate registered under a level name; this one holds only a fire button,
		// so firing runs with no weapon at all.
		Host.scenes["NoWeapons"] = delegate { new GameObject("Fire").AddComponent<Btn_Fire>(); };
		Load("NoWeapons");
		Frames(2);
		Assert.Null(FPS_Weapons.GetCurrentWeapon());
		Assert.DoesNotContain("Exception", log.ToString());
	}

	[Fact]
	public void JumpRisesAndLandsWhereItBegan ()
	{
		Load("Tutorial");
		Host.SetButton("Jump", true);
		Frames(5);
		Assert.True(Player.position.y > 0);
		Host.SetButton("Jump", false);
		Frames(60);
		// Exactly 0, not near it: landing must end at the starting height.
		Assert.Equal(0, Player.position.y);
	}

	[Fact]
	public void CrouchSwitchesMotorGraphicAndViewHeightAndBack ()
	{
		Load("Tutorial");
		Host.SetButton("Crouch", true);
		// Held for one frame and then released, so the press registers once.
		Frames(1);
		Host.SetButton("Crouch", false);
		Host.SetAxis("Vertical", 1);
		Frames(60);
		Assert.Equal("Crouching", Get<Btn_Crouch>("Crouch").renderer.material.name);
		Assert.Equal(0.8f, GameObject.Find("View").transform.localPosition.y);
		// Crouched, one second of forward input covers about 2 units.
		Assert.InRange(Player.position.z, 1.9f, 2.01f);

		Host.SetButton("Crouch", true);
		Frames(1);
		Host.SetButton("Crouch", false);
		Frames(60);
		Assert.Equal("Standing", Get<Btn_Crouch>("Crouch").renderer.material.name);
		Assert.Equal(1.6f, GameObject.Find("View").transform.localPosition.y);
		// Standing again, the next second adds about 6, so z ends near 2 + 6 = 8.
		Assert.InRange(Player.position.z, 7.8f, 8.01f);
	}

	[Fact]
	public void SprintRaisesSpeedWhileHeld ()
	{
		Load("Tutorial", RuntimePlatform.Android);
		O_CharacterMotor motor = Player.GetComponent<M_Agent_Regular>().motor;
		Touch(TouchPhase.Began, 980, 330);
		// Touching at (980, 330) raises forward speed from 6 to 12 while the finger is down.
		Assert.Equal(12, motor.movement.maxForwardSpeed);
		Touch(TouchPhase.Ended, 980, 330);
		Assert.Equal(6, motor.movement.maxForwardSpeed);
	}

	[Fact]
	public void SwitchWeaponStartsOnFirstThenCyclesAfterCooldown ()
	{
		Load("Tutorial");
		Assert.NotNull(GameObject.Find("Weapon0"));
		Assert.Null(GameObject.Find("Weapon1"));
		Frames(70);
		// Two presses two frames apart, each one frame down and one up. The index ends at 1 and
		// not back at 0, so the second press falls inside the cooldown.
		for (int i = 0; i < 2; i++)
		{
			Host.SetButton("Switch Weapon", true);
			Frames(1);
			Host.SetButton("Switch Weapon", false);
			Frames(1);
		}
		Assert.Equal(1, FPS_Weapons.GetCurrentWeapon().index);
		Assert.Null(GameObject.Find("Weapon0"));

		// After 70 more frames the cooldown has passed, and one press wraps from weapon 1 back to
		// 0.
		Frames(70);
		Host.SetButton("Switch Weapon", true);
		Frames(1);
		Assert.Equal(0, FPS_Weapons.GetCurrentWeapon().index);
	}

	[Fact]
	public void PauseKeyTogglesOncePerDebounce ()
	{
		Load("Tutorial");
		Host.SetButton("Pause", true);
		// Load ran one frame, so the key is held 21 frames here. The 22nd held frame then toggles
		// the pause back off and restores timeScale 1.
		Frames(21);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Btn_Pause.isPaused);
		Assert.NotNull(GameObject.Find("PauseBackground"));
		Assert.Equal("Paused", Get<Btn_Pause>("Pause").renderer.material.name);

		Frames(1);
		Assert.Equal(1, Time.timeScale);
		Assert.Null(GameObject.Find("PauseBackground"));
		Assert.Equal("Unpaused", Get<Btn_Pause>("Pause").renderer.material.name);
	}

	[Fact]
	public void GenericButtonsFindTheirAgentOrDisableThemselves ()
	{
		Load("Tutorial");
		Assert.Contains("Button Disabled Because of Invalid Fields: SpareSheet", log.ToString());
		Assert.DoesNotContain("Invalid Fields: BlankSheet", log.ToString());
		M_GenericButton.ButtonInfo info = Get<M_GenericButton>("GenericButton").btnInfo;
		Assert.Same(Player.GetComponent<M_Agent_Regular>(), info.agent);
		Assert.Same(Get<BoxCollider>("GenericButton"), info.colBtn);
		Assert.True(info.isEnabled);
	}

	[Fact]
	public void FpsCounterMapsFrameRateToQuality ()
	{
		Load("Tutorial");
		// These are triples of frame rate, seconds and expected quality. For example, the first
		// runs 22 × 3 = 66 frames of 1/22 s and expects quality 2.
		int[] steps = { 22, 3, 2, 2, 4, 4, 60, 3, 1, 10, 3, 3 };
		for (int i = 0; i < steps.Length; i += 3)
		{
			Frames(steps[i] * steps[i + 1], 1f / steps[i]);
			Assert.Equal(steps[i + 2], FPSCounter.quality);
		}
	}

	[Fact]
	public void MinimapScrollsAndPinsFarWaypointsToItsEdge ()
	{
		Load("Tutorial");
		Minimap minimap = Get<Minimap>("Minimap");
		Assert.Equal(new Vector3(0.2f, -0.3f, 0), minimap.floor0.transform.position);
		Assert.Equal(new Vector3(0.15f, 0.15f, 1), minimap.floor0.transform.localScale);
		Assert.Equal(new Vector3(0.55f, 0, 0), minimap.floor1.transform.position);
		Assert.Equal(new Vector3(0.1f, 0.1f, 1), minimap.floor1.transform.localScale);
		Assert.False(minimap.floor2.activeSelf);
		Assert.Equal(new Vector3(0, 0.55f, 0), minimap.floor3.transform.position);

		Host.SetAxis("Horizontal", 1);
		Frames(60);
		// After one second of sideways input the map sits at minus the player's x over 100.
		Assert.Equal(-Player.position.x / 100, minimap.transform.position.x, 4);
	}

	[Fact]
	public void EnemyMarkersBeyondTheMinimapLandOnItsRim ()
	{
		Load("Tutorial");
		// Marker1 and Marker2 end at distance 5 from the centre on x and z ((3, 4) and (-4, -3)),
		// while Marker0 keeps its own position.
		Assert.Equal(new Vector3(2, 0.2f, 1), GameObject.Find("Marker0").transform.localPosition);
		Vector3 far = GameObject.Find("Marker1").transform.localPosition;
		Assert.Equal(3, far.x, 3);
		Assert.Equal(4, far.z, 3);
		Vector3 behind = GameObject.Find("Marker2").transform.localPosition;
		Assert.Equal(-4, behind.x, 3);
		Assert.Equal(-3, behind.z, 3);
		Assert.Null(GameObject.Find("Marker3"));
	}

	[Fact]
	public void HudMeshTakesItsPoints ()
	{
		Load("Tutorial");
		Mesh mesh = Get<MeshFilter>("HUDMesh").mesh;
		GUI_Implementation quad = Get<GUI_Implementation>("HUDMesh");
		Assert.Equal(quad.points, mesh.vertices);
		Assert.Equal(quad.triangles, mesh.triangles);
		Assert.Equal(quad.uvs, mesh.uv);
		Assert.Equal(quad.normals, mesh.normals);
	}

	[Fact]
	public void HelperHidesTheSpawnerHelper ()
	{
		Load("Tutorial");
		Assert.Null(GameObject.Find("M_SpawnerHelper"));
	}

	[Fact]
	public void TimerAddsCharacterControllerAtFrame200 ()
	{
		Load("Tutorial");
		Frames(198);
		Assert.Null(Player.GetComponent<CharacterController>());
		// Load used one frame, so frames 1 to 199 pass without the controller and frame 200 adds
		// it.
		Frames(1);
		Assert.NotNull(Player.GetComponent<CharacterController>());
	}
}
