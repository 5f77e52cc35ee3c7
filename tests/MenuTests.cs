/*
 * These are menu and loading tests, with the shared GameTest base that resets the host, captures
 * the console and offers helpers that run whole frames. Clicks and touches are fed to the host and
 * take effect in the frame that follows. Log assertions read the captured console text. The last
 * test runs Program.Main over a scripted standard input.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts every test from a fresh program: no input, no preferences, nothing unlocked.
/// </summary>
public abstract class GameTest
{
	protected readonly StringWriter log = new StringWriter();

	protected GameTest ()
	{
		// Everything written to the console, including Debug.Log and the SendMessage warning,
		// lands in log for the assertions.
		Console.SetOut(log);
		Host.Reset();
		ACT_BUTTON.unlockedMission = 1;
		Scenes.Register();
	}

	protected static void Frames (int count, float seconds = 1 / 60f)
	{
		for (int i = 0; i < count; i++)
		{
			Host.Frame(seconds);
		}
	}

	protected static void Load (string level, RuntimePlatform platform = RuntimePlatform.LinuxPlayer)
	{
		Host.SetPlatform(platform);
		// Outside a frame LoadLevel loads at once, so the frame that follows already runs in the
		// new scene.
		Application.LoadLevel(level);
		Frames(1);
	}

	protected static void Click (float x, float y)
	{
		Host.SetMousePosition(new Vector3(x, y, 0));
		// Down for one frame, then up for one: GetMouseButtonDown is true in the first and
		// GetMouseButtonUp in the second.
		Host.SetMouseButton(true);
		Frames(1);
		Host.SetMouseButton(false);
		Frames(1);
	}

	protected static void Touch (TouchPhase phase, float x, float y, float dx = 0, float dy = 0)
	{
		// Always finger 1, so successive calls continue the same touch.
		Host.SetTouch(1, phase, new Vector2(x, y), new Vector2(dx, dy));
		Frames(1);
	}

	protected static T Get<T> (string name) where T : Component
	{
		// Throws a NullReferenceException when no active object has that name.
		return GameObject.Find(name).GetComponent<T>();
	}
}

public class MenuTests : GameTest
{
	[Fact]
	public void NewGameLoadsTheLoadingScreen ()
	{
		Load("MainMenu");
		Click(650, 700);
		Assert.Equal("Loading", Application.loadedLevelName);
	}

	[Fact]
	public void MissionPrefsUnlockMissionsAndLockedOnesOnlyLog ()
	{
		PlayerPrefs.SetInt("MISSION_2", 1);
		Load("MainMenu");
		Assert.Null(GameObject.Find("Locker2"));
		Assert.NotNull(GameObject.Find("Locker3"));

		Click(1050, 500);
		// A locked mission only logs and the level stays MainMenu.
		Assert.Contains("1 Pode carregar: false", log.ToString());
		Assert.Equal("MainMenu", Application.loadedLevelName);

		Click(650, 500);
		Assert.Equal("LoadingCity", Application.loadedLevelName);
	}

	[Fact]
	public void LockerColliderShieldsMissionUntilUnlocked ()
	{
		Load("MainMenu");
		Click(650, 300);
		Assert.Equal("MainMenu", Application.loadedLevelName);

		PlayerPrefs.SetInt("MISSION_4", 1);
		Frames(1);
		Click(650, 300);
		Assert.Equal("LoadingSurvive", Application.loadedLevelName);
	}

	[Fact]
	public void ExitButtonsLogAndQuitOneQuits ()
	{
		Load("MainMenu");
		Click(250, 100);
		Click(1050, 100);
		Assert.Contains("oi Exit!", log.ToString());
		Assert.Contains("oi More Games!", log.ToString());
		Assert.False(Host.quitting);

		Click(650, 100);
		Assert.True(Host.quitting);
	}

	[Fact]
	public void TouchManagerFollowsMouseOnDesktopAndFirstTouchOnAndroid ()
	{
		Load("MainMenu");
		Host.SetMousePosition(new Vector3(10, 20, 0));
		Host.SetMouseButton(true);
		Frames(1);
		Assert.Equal(TGTouchManager.STATE_BEGAN, TGTouchManager.state);
		Assert.Equal(new Vector3(10, 20, 0), TGTouchManager.pos);
		Frames(1);
		Assert.Equal(TGTouchManager.STATE_MOVING, TGTouchManager.state);
		Host.SetMouseButton(false);
		Frames(1);
		Assert.Equal(TGTouchManager.STATE_ENDED, TGTouchManager.state);

		Host.SetPlatform(RuntimePlatform.Android);
		Touch(TouchPhase.Began, 30, 40);
		Assert.Equal(TGTouchManager.STATE_BEGAN, TGTouchManager.state);
		Assert.Equal(30, TGTouchManager.posX);
		Touch(TouchPhase.Moved, 35, 40);
		// On this extra frame NextFrame turns the Moved touch into Stationary, and the state is
		// still expected to be moving.
		Frames(1);
		Assert.Equal(TGTouchManager.STATE_MOVING, TGTouchManager.state);
		Touch(TouchPhase.Ended, 35, 40);
		Assert.Equal(TGTouchManager.STATE_ENDED, TGTouchManager.state);
	}

	[Fact]
	public void LoadingScreenShowsProgressThenLoadsItsLevel ()
	{
		Load("Loading");
		Assert.Equal("Loading game... 0 %", Get<TextMesh>("Completion").text);
		Frames(2);
		Assert.Equal("Loading game... 50 %", Get<TextMesh>("Completion").text);
		Assert.Equal(8, GameObject.Find("Bar").transform.localScale.x);
		Frames(1);
		Assert.Equal("Tutorial", Application.loadedLevelName);
	}
}

public class StartTests : GameTest
{
	[Fact]
	public void ProgramOpensTheMenuAndCarriesOutCommandsUntilTheGameQuits ()
	{
		// The script clicks at (650, 700) and lets five frames pass, then feeds one unknown
		// command. It loads MainMenu and clicks at (650, 100), the quit point used in the menu
		// tests.
		Console.SetIn(new StringReader("mouse 650 700\nmouse down\nframes 5\nfly away\nload MainMenu\nmouse up\nframes 1\nmouse 650 100\nmouse down\nframes 1\nframes 1\n"));
		Program.Main();
		string[] lines = log.ToString().Split('\n');
		// Each level load prints a "level" line, and the first three must come in this order.
		Assert.Equal(new string[] { "level MainMenu", "level Loading", "level Tutorial" }, new string[] { lines[0], lines[1], lines[2] });
		Assert.Contains("error: unknown command: fly away", log.ToString());
		Assert.EndsWith("level MainMenu\nquit\n", log.ToString());
	}
}
