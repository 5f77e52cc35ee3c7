using UnityEngine;

/// <summary>
/// Lays out each scene that the scripts load, as the engine's scene files would, and sets the fields
/// as their inspectors would. On-screen buttons are placed in screen pixels; materials and graphics
/// are blank placeholders.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// These keep the last built level's objects until Level runs again.
	/// </summary>
	static Transform gui;
	static Camera guiCam;

	public static void Register ()
	{
		// Set before any scene is built, so scripts read this size from their first frame. The
		// control layout in Level assumes it: Rotate is a 1300 by 867 box centred at 650, 433.5.
		Host.SetScreenSize(1300, 867);
		Host.scenes["MainMenu"] = MainMenu;
		Host.scenes["Loading"] = Loader<LoadingBar>;
		Host.scenes["LoadingCity"] = Loader<LoadingCity>;
		Host.scenes["LoadingHollywood"] = Loader<LoadingHollywood>;
		Host.scenes["LoadingSurvive"] = Loader<LoadingSurvive>;
		Host.scenes["LoadingMainMenu"] = Loader<LoadingMainMenu>;
		// The four playable levels share one builder and differ only by name.
		foreach (string level in new string[] { "Tutorial", "City", "Hollywood", "Survive" })
		{
			Host.scenes[level] = Level;
		}
	}

	static GameObject Place (string name, Transform parent, float x, float y, float z)
	{
		GameObject o = new GameObject(name);
		// The parent is set before localPosition, so x, y and z are taken relative to that parent,
		// or as world coordinates when the parent is null.
		o.transform.parent = parent;
		o.transform.localPosition = new Vector3(x, y, z);
		return o;
	}

	/// <summary>
	/// A blank graphic of that size with a box collider as large.
	/// </summary>
	static GameObject Button (string name, Transform parent, float x, float y, float z, float width, float height)
	{
		GameObject o = Place(name, parent, x, y, z);
		// The size is carried by the scale and not by a mesh.
		o.transform.localScale = new Vector3(width, height, 1);
		o.AddComponent<BoxCollider>();
		o.AddComponent<MeshRenderer>();
		return o;
	}

	static Material Blank (string name)
	{
		return new Material { name = name };
	}

	static T MenuButton<T> (string name, float x, float y, GameObject lockerScreen) where T : ACT_BUTTON
	{
		// Menu buttons sit at the root at z 0 and are 300 by 80 pixels, centred on x, y.
		T button = Button(name, null, x, y, 0, 300, 80).AddComponent<T>();
		button.lockerScreen = lockerScreen;
		return button;
	}

	static void MainMenu ()
	{
		// The camera is at z -10, so the lockers at z -1 are nearer to it than the buttons at z 0.
		Place("Camera", null, 0, 0, -10).AddComponent<Camera>();
		new GameObject("TouchManager").AddComponent<TGTouchManager>();
		GameObject noLocker = new GameObject("NoLocker");
		MenuButton<ACT_NewGame>("NewGame", 650, 700, noLocker);
		string[] loaders = { "Loading", "LoadingCity", "LoadingHollywood" };
		// For i = 0, Mission1 is at x 250 with loader "Loading"; for i = 2, Mission3 is at x 1050
		// with "LoadingHollywood". Each locker here is a bare object at the button's spot, with no
		// collider.
		for (int i = 0; i < 3; i++)
		{
			ACT_MISSION_ACTION mission = MenuButton<ACT_MISSION_ACTION>("Mission" + (i + 1), 250 + 400 * i, 500, Place("Locker" + (i + 1), null, 250 + 400 * i, 500, -1));
			mission.idMission = i + 1;
			mission.missionName = loaders[i];
		}
		// Locker4 alone is a full button, with a collider and a renderer. It covers Mission4
		// exactly, one unit nearer the camera, and is also set as Mission4's locker field.
		GameObject locker = Button("Locker4", null, 650, 300, -1, 300, 80);
		ACT_MISSION survive = MenuButton<ACT_MISSION>("Mission4", 650, 300, locker);
		survive.idMission = 4;
		survive.missionName = "LoadingSurvive";
		survive.locker = locker;
		MenuButton<ACT_Exit>("Exit", 250, 100, noLocker);
		// Quit is built with Button and not with MenuButton, so its ACT_EXIT1 gets no locker
		// screen.
		Button("Quit", null, 650, 100, 0, 300, 80).AddComponent<ACT_EXIT1>();
		MenuButton<ACT_MoreGames>("MoreGames", 1050, 100, noLocker);
	}

	static void Loader<T> () where T : MonoBehaviour
	{
		// T must declare public fields named completion and bar; otherwise GetField returns null
		// and the SetValue call on it throws.
		T loader = new GameObject("Loader").AddComponent<T>();
		typeof(T).GetField("completion").SetValue(loader, new GameObject("Completion").AddComponent<TextMesh>());
		typeof(T).GetField("bar").SetValue(loader, new GameObject("Bar"));
	}

	static T OnScreen<T> (string name, float x, float y, float z, float width, float height) where T : MonoBehaviour
	{
		GameObject o = Button(name, gui, x, y, z, width, height);
		T button = o.AddComponent<T>();
		// T needs a public btnInfo field that already holds an FPS_Input.Button. Because that is a
		// class, setting its fields here changes the instance the component keeps.
		FPS_Input.Button btnInfo = (FPS_Input.Button)typeof(T).GetField("btnInfo").GetValue(button);
		btnInfo.guiCam = guiCam;
		btnInfo.colBtn = o.GetComponent<BoxCollider>();
		return button;
	}

	static void Level ()
	{
		GameObject player = new GameObject("Player");
		M_Agent_Regular agent = player.AddComponent<M_Agent_Regular>();
		player.AddComponent<TimerTeste>();
		// The view starts at 1.6, the same as O_CrouchControl's standing height.
		Transform view = Place("View", player.transform, 0, 1.6f, 0).transform;
		for (int i = 0; i < 2; i++)
		{
			// Indexes 0 and 1 are the values FPS_Weapons switches between; each weapon registers
			// itself in its Awake.
			Place("Weapon" + i, view, 0.3f, -0.2f, 0.5f).AddComponent<M_Weapon>().index = i;
		}
		Place("BlankSheet", player.transform, 0, 0, 0).AddComponent<Btn_BlankSheet>().Reset();
		Place("GenericButton", player.transform, 0, 0, 0).AddComponent<M_GenericButton>().Reset();

		// The on-screen controls stand apart from the world, seen by their own camera.
		gui = Place("GUI", null, 0, 5000, 0).transform;
		// OnScreen copies guiCam into every control, so this line must run before the first
		// OnScreen call.
		guiCam = Place("GUICamera", gui, 0, 0, -10).AddComponent<Camera>();
		new GameObject("Input").AddComponent<FPS_Input>();
		// The D-pad is a 250-pixel square, so a radius of 100 stays inside its half width of 125.
		Btn_DPad dPad = OnScreen<Btn_DPad>("DPad", 150, 150, 0, 250, 250);
		dPad.dPadBtn.radiusForDPad = 100;
		dPad.dPadBtn.joystickGraphic = Place("Joystick", gui, 150, 150, -1).transform;
		dPad.dPadBtn.joystickGraphic.gameObject.SetActive(false);
		// Rotate covers the whole screen at z 5, behind the other controls at z 0. FPS_Input takes
		// only the nearest hit, so the smaller buttons win and every other touch falls to Rotate.
		OnScreen<Btn_RotatePlayer>("Rotate", 650, 433.5f, 5, 1300, 867);
		Btn_Fire fire = OnScreen<Btn_Fire>("Fire", 1150, 150, 0, 150, 150);
		fire.fireBtn.meshRend = fire.GetComponent<MeshRenderer>();
		Btn_Jump jump = OnScreen<Btn_Jump>("Jump", 1150, 330, 0, 130, 130);
		jump.jumpBtn.renderer = jump.GetComponent<MeshRenderer>();
		Btn_Crouch crouch = OnScreen<Btn_Crouch>("Crouch", 980, 150, 0, 130, 130);
		crouch.crouchBtn.crouchingGraphic = Blank("Crouching");
		crouch.crouchBtn.standingGraphic = Blank("Standing");
		crouch.crouchControl.view = view;
		// This is a third of the motor's default top speed of 6.
		crouch.crouchMotor.movement.maxForwardSpeed = 2;
		Btn_Sprint sprint = OnScreen<Btn_Sprint>("Sprint", 980, 330, 0, 130, 130);
		sprint.agent = agent;
		sprint.newSprintSpeed = 12;
		Btn_SwitchWeapon switchWeapon = OnScreen<Btn_SwitchWeapon>("SwitchWeapon", 1150, 500, 0, 130, 130);
		switchWeapon.switchBtn.standingMat = Blank("Standing");
		switchWeapon.switchBtn.crouchMat = Blank("Crouching");
		Btn_Pause pause = OnScreen<Btn_Pause>("Pause", 650, 800, 0, 100, 100);
		pause.btn.meshRend = pause.GetComponent<MeshRenderer>();
		// PauseBackground is placed with Place, so it has no collider and catches no touches.
		pause.pauseBackground = Place("PauseBackground", gui, 650, 433.5f, 1);
		pause.matUnpaused = Blank("Unpaused");
		pause.matPaused = Blank("Paused");
		OnScreen<Btn_EnterVehicle>("EnterVehicle", 820, 150, 0, 130, 130);
		// It lies off screen in GUI space.
		Place("SpareSheet", gui, -500, -500, 0).AddComponent<Btn_BlankSheet>().Reset();
		GameObject fps = Place("FPS", gui, 50, 840, 0);
		fps.AddComponent<FPSCounter>().fpsCounterLbl = fps.AddComponent<TextMesh>();

		Minimap minimap = new GameObject("Minimap").AddComponent<Minimap>();
		minimap.player = player;
		minimap.playerMinimap = new GameObject("Arrow");
		minimap.scale = 100;
		minimap.floor0 = new GameObject("Floor0");
		minimap.floor1 = new GameObject("Floor1");
		minimap.floor2 = new GameObject("Floor2");
		minimap.floor3 = new GameObject("Floor3");
		// The numbers are x and z pairs: Waypoint0 is at (20, 0, 30) and Waypoint4 at (50, 0, 50).
		float[] waypoints = { 20, 30, 300, 0, -40, -10, 0, -500, 50, 50 };
		for (int i = 0; i < 5; i++)
		{
			GameObject waypoint = Place("Waypoint" + i, null, waypoints[2 * i], 0, waypoints[2 * i + 1]);
			waypoint.tag = "Minimap Waypoint";
			// Only Waypoint2, at (-40, 0, -10), starts hidden.
			waypoint.AddComponent<WaypointManager>().visible = i != 2;
		}

		CalculateMiniMapa miniMapa = new GameObject("MiniMapa").AddComponent<CalculateMiniMapa>();
		miniMapa.heroi = player.transform;
		miniMapa.heroiMinimap = Place("HeroMarker", miniMapa.transform, 0, 0.2f, 0).transform;
		for (int i = 0; i < 15; i++)
		{
			// CalculateMiniMapa must have public fields ini0 through ini14, and each one gets its
			// own marker child.
			typeof(CalculateMiniMapa).GetField("ini" + i).SetValue(miniMapa, Place("Marker" + i, miniMapa.transform, 0, 0, 0));
		}
		// The numbers are x and z pairs: Enemy0 is at (200, 0, 100), Enemy1 at (600, 0, 800) and
		// Enemy2 at (-800, 0, -600).
		float[] enemies = { 200, 100, 600, 800, -800, -600 };
		for (int i = 0; i < 3; i++)
		{
			Place("Enemy" + i, null, enemies[2 * i], 0, enemies[2 * i + 1]).tag = "Enemy";
		}

		GameObject hud = new GameObject("HUDMesh");
		hud.AddComponent<MeshFilter>();
		GUI_Implementation quad = hud.AddComponent<GUI_Implementation>();
		// The quad is two triangles over the corners of a unit square. Its uvs match the corners
		// one to one and all its normals point along -z.
		quad.points = new Vector3[] { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(0, 1, 0), new Vector3(1, 1, 0) };
		quad.triangles = new int[] { 0, 2, 1, 2, 3, 1 };
		quad.uvs = new Vector2[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(0, 1), new Vector2(1, 1) };
		quad.normals = new Vector3[] { new Vector3(0, 0, -1), new Vector3(0, 0, -1), new Vector3(0, 0, -1), new Vector3(0, 0, -1) };

		new GameObject("Helper").AddComponent<RemoveHelper>();
		new GameObject("M_SpawnerHelper");
	}
}
