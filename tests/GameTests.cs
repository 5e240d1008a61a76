/*
 * Tests drive the game only through Host.Run commands, the console text they print and the
 * objects' active states, as a player would. Each test boots the game anew in the constructor,
 * which also captures console output. Run clears that capture and returns only the text printed by
 * the given commands. The helpers read the currently loaded scene, so they must be called after
 * the command that loads it. Times in "wait" commands are chosen just short of and just past the
 * moment something should happen.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts keep their state in statics, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh through the example's host and types its commands.
/// </summary>
public class GameTests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so every test gets its own capture.
	/// </summary>
	readonly StringWriter output = new StringWriter ();

	public GameTests ()
	{
		// Output is redirected before Host.Start so that even boot output is captured.
		Console.SetOut (output);
		// Boot clears PlayerPrefs and reloads the menu but leaves these static counters alone, so
		// they are reset here.
		CarSelecion.counter = 0;
		MoveAround.Counter = 0;
		Host.Start ();
	}

	string Run (params string[] lines)
	{
		output.GetStringBuilder ().Clear ();
		foreach (var line in lines)
			Host.Run (line);
		return output.ToString ();
	}

	/// <summary>
	/// GameObject.Find returns null for a name missing from the current scene, so this throws
	/// rather than returning false.
	/// </summary>
	static bool On (string name) => GameObject.Find (name).activeInHierarchy;

	static string Scene => Engine.scene.name;

	/// <summary>
	/// Single requires exactly one script of type T in the current scene.
	/// </summary>
	static Transform Turned<T> () => Engine.scene.scripts.OfType<T> ().Cast<MonoBehaviour> ().Single ().transform;

	/// <summary>
	/// Passes menu, car selection and level selection, then waits the 4 seconds after which the
	/// level click loads gameplay.
	/// </summary>
	void Enter (int level) => Run ("click mainmenu.play", "click CarSelecion.play", "click levelselection.level" + level, "wait 4");

	/// <summary>
	/// Levels 2 to 20 must each have their lock object inactive exactly when listed. Level 1 is
	/// never checked.
	/// </summary>
	void AssertLocks (params int[] open)
	{
		for (var n = 2; n <= 20; n++)
			Assert.Equal (!open.Contains (n), On ("levelselection.lock" + n));
	}

	[Fact]
	public void MainMenuLoadsThenOffersItsButtons ()
	{
		// The interstitial ad appears between 2.5 and 3.5 seconds after boot.
		Assert.DoesNotContain ("ShowInterstitial", Run ("wait 2.5"));
		Assert.Contains ("ad: ShowInterstitial", Run ("wait 1"));
		Assert.True (On ("mainmenu.loading"));
		var shown = Run ("wait 5.5");
		Assert.Contains ("ad: ShowNativeBanner_Large 300 300 7 Large", shown);
		Assert.Contains ("ad: HideNativeBanner Large2", shown);
		Assert.True (On ("mainmenu.menupanel"));
		Assert.False (On ("mainmenu.loading"));
		var angle = Turned<mainmenu> ().x;
		Run ("wait 0.5");
		// 0.5 s is 25 frames, and 20 degrees over 25 frames is 0.8 degrees a frame. The angles are
		// compared modulo 360 to two decimals.
		Assert.Equal ((angle + 20) % 360, Turned<mainmenu> ().x, 2);

		Assert.Contains ("ad: Paused", Run ("click mainmenu.exit"));
		Assert.True (On ("mainmenu.exitpanel"));
		Assert.False (On ("mainmenu.menupanel"));
		Run ("click mainmenu.no");
		Assert.False (On ("mainmenu.exitpanel"));
		Assert.True (On ("mainmenu.menupanel"));
		Assert.Contains ("url: https://play.google.com/store/apps/details?id=", Run ("click mainmenu.rate"));
		Assert.Contains ("url: https://play.google.com/store/apps/developer?id=", Run ("click mainmenu.more"));
		Assert.Contains ("quit", Run ("click mainmenu.yes"));
		Assert.True (Engine.quit);
		// Engine.quit stops only Host.Main's loop, so Host.Run still carries out later commands.
		Run ("click mainmenu.play");
		Assert.Equal ("carselction", Scene);
	}

	[Fact]
	public void CarSelectionStepsThroughFourCarsAndLeaves ()
	{
		// At the first car, left does nothing and the counter stays 0.
		Run ("click mainmenu.play", "click CarSelecion.CounterLeft");
		Assert.Equal (0, CarSelecion.counter);
		Assert.True (On ("CarSelecion.car1"));
		Assert.False (On ("CarSelecion.btn2"));
		for (var car = 2; car <= 4; car++) {
			Assert.Contains ("audio: click", Run ("click CarSelecion.CounterRight"));
			Assert.True (On ("CarSelecion.car" + car));
			Assert.False (On ("CarSelecion.car" + (car - 1)));
		}
		Assert.False (On ("CarSelecion.btn1"));
		Run ("click CarSelecion.CounterRight");
		// The counter runs 0 to 3 for four cars and stops at 3.
		Assert.Equal (3, CarSelecion.counter);
		Run ("click CarSelecion.CounterLeft");
		Assert.True (On ("CarSelecion.car3"));
		Assert.True (On ("CarSelecion.btn1") && On ("CarSelecion.btn2"));

		Assert.Contains ("ad: BackPress", Run ("click CarSelecion.back"));
		Assert.Equal ("Menu", Scene);
		// Escape in car selection plays the click and returns to the menu.
		Assert.Contains ("audio: click", Run ("click mainmenu.play", "key Escape"));
		Assert.Equal ("Menu", Scene);
		Run ("click mainmenu.play", "click CarSelecion.play");
		Assert.Equal ("levelselection", Scene);
	}

	[Fact]
	public void TurntableStepsThroughThreeCarsAndLeaves ()
	{
		Run ("click mainmenu.play", "click MoveAround.CounterLeft");
		Assert.Equal (0, MoveAround.Counter);
		Assert.True (On ("MoveAround.car1") && On ("MoveAround.RightArrow"));
		Assert.False (On ("MoveAround.leftArrow"));
		Run ("click MoveAround.CounterRight", "click MoveAround.CounterRight", "click MoveAround.CounterRight");
		Assert.Equal (2, MoveAround.Counter);
		Assert.True (On ("MoveAround.car3") && On ("MoveAround.leftArrow") && On ("MoveAround.btnSelect"));
		Assert.False (On ("MoveAround.RightArrow") || On ("MoveAround.car2"));
		Run ("click MoveAround.CounterLeft");
		Assert.True (On ("MoveAround.car2") && On ("MoveAround.leftArrow") && On ("MoveAround.RightArrow"));

		Run ("click MoveAround.back");
		// Back reloads build index 1, the car selection scene itself.
		Assert.Equal (1, Application.loadedLevel);
		Run ("click MoveAround.levelSelection");
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void CarTurnsTwoDegreesAFrame ()
	{
		Run ("click mainmenu.play", "wait 0.1");
		// Loading car selection runs no Update, and 0.1 s is 5 frames. Each frame turns z by -2,
		// and Rotate wraps -10 into 350.
		Assert.Equal (350, Turned<carrotation> ().z, 2);
	}

	[Fact]
	public void LevelSelectionFollowsProgressAndLoadsTheLevel ()
	{
		// Set after boot, which would otherwise clear it. With it, only lock 4 is expected to be
		// off.
		PlayerPrefs.SetInt ("l3", 1);
		Run ("click mainmenu.play", "click CarSelecion.play", "click levelselection.back");
		Assert.Equal ("carselction", Scene);
		Run ("click CarSelecion.play");
		AssertLocks (4);
		var ads = Run ("click levelselection.level11");
		Assert.Contains ("ad: ShowInterstitial", ads);
		Assert.Contains ("ad: ShowNativeBanner_Large2 300 280 9 Large2", ads);
		Assert.True (On ("levelselection.loading"));
		// 3.9 s is 195 frames and the level has not loaded yet. The 200th frame loads gameplay.
		Assert.DoesNotContain ("ShowInterstitial", Run ("wait 3.9"));
		Assert.Equal ("levelselection", Scene);
		Run ("wait 0.1");
		Assert.Equal ("gameplay", Scene);
		Assert.True (On ("gameplay.level11"));
		Assert.Equal ((0, 1), (PlayerPrefs.GetInt ("en1"), PlayerPrefs.GetInt ("en2")));
	}

	[Fact]
	public void RoundShowsSavedSceneryChosenCarAndLevelCamera ()
	{
		// Two right clicks choose the third car, counter 2.
		Run ("click mainmenu.play", "click CarSelecion.CounterRight", "click CarSelecion.CounterRight");
		Enter (1);
		Assert.True (On ("gameplay.envo1") && On ("gameplay.pcar3") && On ("gameplay.level1") && On ("gameplay.cam1"));
		Assert.False (On ("gameplay.Envo2") || On ("gameplay.pcar1") || On ("gameplay.car3") || On ("gameplay.rcccam"));
		Assert.Equal (1, Time.timeScale);
		Run ("click gameplay.skip");
		Assert.False (On ("gameplay.panl") || On ("gameplay.skipbtn") || On ("gameplay.cam1") || On ("gameplay.cam2"));
		Assert.True (On ("gameplay.rcccam"));

		Run ("click gameplay.home");
		Enter (11);
		Assert.True (On ("gameplay.Envo2") && On ("gameplay.car3") && On ("gameplay.level11") && On ("gameplay.cam2"));
		Assert.False (On ("gameplay.envo1") || On ("gameplay.pcar3") || On ("gameplay.cam1") || On ("gameplay.rcccam"));

		Run ("click gameplay.home");
		Enter (15);
		Assert.True (On ("gameplay.Envo2") && On ("gameplay.level15") && On ("gameplay.cam2"));
		Assert.False (On ("gameplay.rcccam"));
	}

	[Fact]
	public void ControlModeSetsTheSteeringFlags ()
	{
		Enter (1);
		// Zero is set first to show that choosing a control restores the time scale to 1.
		Time.timeScale = 0;
		Run ("click controls.Tilt");
		Assert.False (On ("controls.control"));
		Assert.Equal (1, Time.timeScale);
		Assert.Equal ("Tilt", PlayerPrefs.GetString ("Control"));
		Assert.True (RCC_Settings.Instance.useAccelerometerForSteering);
		Assert.False (RCC_Settings.Instance.useSteeringWheelForSteering);
		Run ("click controls.Steering");
		Assert.False (RCC_Settings.Instance.useAccelerometerForSteering);
		Assert.True (RCC_Settings.Instance.useSteeringWheelForSteering);
		Run ("click controls.Button");
		Assert.False (RCC_Settings.Instance.useAccelerometerForSteering || RCC_Settings.Instance.useSteeringWheelForSteering);
	}

	[Fact]
	public void FinishUnlocksExactlyTheNextLevelAndWaterUnlocksNone ()
	{
		Enter (1);
		Run ("hit completepoint");
		Assert.True (On ("gameplay.magiceffcts"));
		// The win result lands between 2.9 and 3.1 s after the finish trigger.
		Run ("wait 2.9");
		Assert.Equal ("gameplay", Scene);
		Run ("wait 0.2");
		Assert.Equal ("failcomplete", Scene);
		Assert.True (On ("failcomplete.complete"));
		Assert.False (On ("failcomplete.fail"));
		Run ("click failcomplete.next");
		AssertLocks (2);

		// A "tree" hit is expected to change nothing, even 4 s later.
		Run ("click levelselection.level2", "wait 4", "hit tree", "wait 4");
		Assert.False (On ("gameplay.magiceffcts") || On ("gameplay.watereffects"));
		Assert.Equal ("gameplay", Scene);
		Run ("hit failwater");
		Assert.True (On ("gameplay.watereffects"));
		// The water failure lands between 1.9 and 2.1 s.
		Run ("wait 1.9");
		Assert.Equal ("gameplay", Scene);
		Run ("wait 0.2");
		Assert.True (On ("failcomplete.fail"));
		Assert.False (On ("failcomplete.complete"));
		Run ("click failcomplete.next");
		AssertLocks (2);
	}

	[Fact]
	public void FirstResultOfARoundWins ()
	{
		Enter (1);
		// The water hit comes 0.98 s after the finish, well before the finish's result lands at
		// about 3 s. The finish result is still the one shown.
		Run ("hit completepoint", "wait 0.98", "hit failwater", "wait 2.5");
		Assert.Equal ("failcomplete", Scene);
		Assert.True (On ("failcomplete.complete"));
		Assert.False (On ("failcomplete.fail"));
	}

	[Fact]
	public void PauseHoldsAPendingResultAndRestartReplaysTheLevel ()
	{
		Enter (1);
		Run ("hit completepoint", "click gameplay.pause");
		Assert.True (On ("gameplay.pausepanel"));
		Assert.False (On ("gameplay.pausebtn"));
		Assert.Equal (0.001f, Time.timeScale);
		// Invokes fall due on scaled time, so at 0.001 these 500 frames add only 0.01 s and the
		// pending result waits.
		Run ("wait 10");
		Assert.Equal ("gameplay", Scene);
		Run ("click gameplay.resume");
		Assert.False (On ("gameplay.pausepanel"));
		Assert.True (On ("gameplay.pausebtn"));
		Assert.Equal (1, Time.timeScale);
		// After resuming, 3 seconds is enough for the held result to load.
		Run ("wait 3");
		Assert.Equal ("failcomplete", Scene);

		Run ("click failcomplete.next", "click levelselection.level2", "wait 4", "click gameplay.setting");
		Assert.True (On ("gameplay.stng"));
		Assert.Equal (0.001f, Time.timeScale);
		Run ("click gameplay.end");
		Assert.False (On ("gameplay.stng"));
		Assert.Equal (1, Time.timeScale);
		Run ("click gameplay.setting", "click gameplay.restart");
		Assert.True (On ("gameplay.level2"));
		Assert.False (On ("gameplay.stng"));
		Assert.Equal (1, Time.timeScale);
		// The UI script's restart also replays level 2.
		Run ("click UI.restart");
		Assert.True (On ("gameplay.level2"));
		Run ("click gameplay.home");
		Assert.Equal ("Menu", Scene);
	}

	[Fact]
	public void ResultsScreenLeadsOn ()
	{
		Enter (1);
		var entry = Run ("hit failwater", "wait 2.1");
		Assert.Contains ("ad: ShowBanner 1", entry);
		Assert.Contains ("ad: ShowNativeBanner_Large 300 300 7 Large", entry);
		Run ("click failcomplete.restart");
		// Restart from the results screen goes to level selection, build index 2.
		Assert.Equal (2, Application.loadedLevel);
		Run ("click levelselection.level1", "wait 4", "hit failwater", "wait 2.1", "click failcomplete.next");
		Assert.Equal (2, Application.loadedLevel);
		Run ("click levelselection.level1", "wait 4", "hit failwater", "wait 2.1", "click failcomplete.home");
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void CarHitFlagSendsToResults ()
	{
		// The static flag is set before entering, and the test expects it to be cleared on load
		// without leaving gameplay.
		carhit.fail = true;
		Enter (1);
		Assert.False (carhit.fail);
		Assert.Equal ("gameplay", Scene);
		carhit.complete = true;
		// Setting complete sends the game to results within one frame.
		Run ("wait 0.02");
		Assert.Equal ("failcomplete", Scene);
	}
}
