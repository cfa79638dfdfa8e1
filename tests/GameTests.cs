/*
 * Plays the game through Program's text commands and checks the printed screen: each test loads
 * the scene with a chosen saved level, then presses buttons, advances time, aims and fires, and
 * asserts that Screen contains given substrings. Load clears PlayerPrefs and stores the saved
 * level before building, so prefs from earlier tests don't leak into later ones. Play presses
 * start, steps the given seconds, fires once at (x, 0, 10) for each x given, then steps one more
 * second.
 */
using UnityEngine;
using Xunit;

// One class: the engine stand-in's state is static.
public class GameTests {
	static void Type (params string[] commands) {
		foreach (string command in commands)
			Program.Run (command.Split (' '));
	}

	static void Shows (params string[] parts) {
		foreach (string part in parts)
			Assert.Contains (part, Program.Screen ());
	}

	static void Load (int savedLevel) {
		PlayerPrefs.DeleteAll ();
		PlayerPrefs.SetInt ("level", savedLevel);
		Program.Load ();
	}

	/// <summary>
	/// With bottles at x = -1, 0 and 1, aims -1, 0 and 1 each target one bottle and 9 misses all;
	/// the level gives 5 bullets (3 bottles plus 2 spares), so five aims use them all.
	/// </summary>
	static void Play (float wait, params int[] aims) {
		Type ("LevelChange.startBt");
		Engine.Step (wait);
		foreach (int x in aims)
			Type ("aim " + x + " 0 10", "weponfire.Fire");
		Engine.Step (1);
	}

	[Fact]
	public void StartScreenThenCountdownTillTimeOut () {
		// Leftovers set before Load: the next assertions expect hit 0 and, after starting, volume
		// 1.
		LevelChange.bottleDamged = 2;
		AudioListener.volume = 0;
		Load (2);
		Shows ("start up | level 3 | time 0 | hit 0 | bullets 5", "time scale 0");
		Play (2);
		Shows ("hud up | level 3 | time 12", "music True", "time scale 1 | volume 1");
		Type ("wait 13");
		Shows ("failed up");
		Type ("LevelChange.RestartBt");
		Play (15, -1, 0, 1);
		Shows ("bottelmain | failed up");
	}

	[Fact]
	public void WinsGiveStarsAndKeepBests () {
		Load (0);
		Play (8, -1, 0, 1);
		Shows ("Score:   130 | best Best Score:   130 | stars 1", "saved level 1");
		Type ("LevelChange.RestartBtComplete");
		Play (0, 9, 9, -1, 0, 1);
		Shows ("complete up | level 1 | time 15 | hit 3 | bullets 0 | score Score:   170 | best Best Score:   170 | stars 3", "volume 0");
		Type ("LevelChange.RestartBtComplete");
		Play (4, 9, -1, 0, 1);
		Shows ("Score:   150 | best Best Score:   170 | stars 2");
		Assert.Equal (3, PlayerPrefs.GetInt ("level_star1"));
		Load (24);
		Play (0, -1, 0, 1);
		Shows ("saved level 0");
	}

	[Fact]
	public void LostByBullets () {
		Load (0);
		Play (0, 9, 9, 9, 9, 9);
		Shows ("failed up");
	}

	[Fact]
	public void ButtonsLoadScenes () {
		Load (1);
		foreach (string button in new[] { "Next", "RestartBt", "RestartBtComplete", "RestartBtComplete" }) {
			Type ("LevelChange.startBt", "LevelChange." + button);
			Shows ("start up");
		}
		Type ("LevelChange.HomeBt");
		Shows ("Splash | saved level 24 | time scale 0");
	}

	[Fact]
	public void PauseStopsTimeAndShots () {
		Load (0);
		Play (0);
		Type ("LevelChange.Pause", "weponfire.Fire");
		Shows ("pause up", "hit 0 | bullets 5", "grayscale True", "time scale 0 | volume 0");
		Type ("LevelChange.Resume", "weponfire.Fire");
		Shows ("hud up", "hit 1 | bullets 4", "grayscale False", "time scale 1 | volume 1");
	}

	[Fact]
	public void TouchPadSensitivityAndSwipe () {
		Load (0);
		Type ("slide 0.25", "SensitivityChange.SensitivityBt", "FREECAM2.TouchPadSwipe true");
		Shows ("pad speed 0.25/0.25 swipe True");
		Type ("LevelChange.RestartBt", "FREECAM2.TouchPadSwipe false");
		Shows ("pad speed 0.25/0.25 swipe False");
		PlayerPrefs.SetFloat ("senitivity", 5);
		Type ("LevelChange.RestartBt");
		Shows ("pad speed 1/1");
	}
}
