using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameplayTests {

	// GamePlay at a level, the objective read and OK pressed: the timer runs
	static Gamehandler Playing (int level = 0) {
		Game.Load ("GamePlay", level);
		Game.Run ("wait 4", "Gamehandler.okButtonClicked");
		return Game.Find<Gamehandler> ();
	}

	[Fact]
	public void LevelStart () {
		Game.Load ("GamePlay", 2);
		Gamehandler game = Game.Find<Gamehandler> ();
		Assert.Single (game.availableCars, c => c.activeSelf);
		Assert.Equal (500, PlayerPrefs.GetInt ("Coins"));
		Assert.Equal (new[] { false, false, true, false }, System.Array.ConvertAll (game.practiceLevels [0..4], l => l.activeSelf));
		Game.Run ("wait 3.9");
		Assert.False (game.ObjectiveDialogue.activeSelf);
		Game.Run ("wait 0.1");
		Assert.True (game.ObjectiveDialogue.activeSelf);
		Assert.Equal ("Park the Tuk Tuk in the free slot carefully", game.txt.text);
		Assert.True (game.loading.activeSelf);
		Game.Run ("wait 2.8");
		Assert.False (game.loading.activeSelf);
	}

	[Fact]
	public void OkStartsTheTimerAndShowsTheControls () {
		Gamehandler game = Playing (1);
		Game.Run ("wait 2");
		Assert.Equal ("1 : 09", game.TimeText [0].text);
		Assert.True (game.ObjectiveDialogue.activeSelf == false && game.Controls [0].activeSelf && game.Controls [4].activeSelf);
	}

	[Fact]
	public void TimeOutShowsTheFailDialogue () {
		Gamehandler game = Playing ();
		Game.Run ("set Gamehandler.currentLevelTime 0.5", "wait 0.6");
		Assert.True (game.levelFailDialogue.activeSelf);
		Assert.False (game.startTimer || game.Controls [0].activeSelf);
		Assert.True (game.failCamera.GetComponent<Camera> ().enabled && game.car.GetComponent<Rigidbody> ().isKinematic);
	}

	[Fact]
	public void RepairOfferTakesCoinsAndPutsTheCarBackElseFails () {
		Gamehandler game = Playing ();
		Vector3 start = game.car.transform.position;
		Game.Run ("set Gamehandler.hit true");
		game.car.transform.position = new Vector3 (7, 0, 7);
		Game.Run ("Gamehandler.LevelFailDecisionMaker", "wait 1");
		Assert.Equal ("25", game.requiredCoins.text);
		Assert.Equal ("500", game.totalCoins.text);
		Assert.True (game.Controls [21].activeSelf);
		Game.Run ("Gamehandler.respawnAtHitPosition");
		Assert.Equal (475, PlayerPrefs.GetInt ("Coins"));
		Assert.Equal (start.ToString (), game.car.transform.position.ToString ());
		Assert.False (game.Controls [21].activeSelf);
		Assert.True (game.car.GetComponent<RCC_CarControllerV3> ().repairNow);

		PlayerPrefs.SetInt ("Coins", 30);
		Game.Run ("Gamehandler.LevelFailDecisionMaker", "wait 1", "Gamehandler.respawnAtHitPosition");
		Assert.Equal ("35", game.requiredCoins.text);
		Assert.Equal (30, PlayerPrefs.GetInt ("Coins"));
		Assert.True (game.Controls [21].activeSelf);
		Assert.False (game.levelFailDialogue.activeSelf);
		Game.Run ("wait 7.5");
		Assert.Equal (0, game.respawnImage.fillAmount);
		Assert.True (game.levelFailDialogue.activeSelf);
		Assert.False (game.Controls [21].activeSelf);
	}

	[Fact]
	public void WatchingAVideoRepairsWithoutCoins () {
		Gamehandler game = Playing ();
		Game.Run ("set Gamehandler.hit true", "Gamehandler.LevelFailDecisionMaker", "wait 1");
		Assert.DoesNotContain ("showRewardVideoAd", Game.Run ("Gamehandler.watchVideo"));
		Assert.Contains ("OZAnalytics.showRewardVideoAd()", Game.Run ("LanletraPlugin.onRewardedVideoAdLoaded", "Gamehandler.watchVideo"));
		game.startTimer = false;
		game.car.transform.position = new Vector3 (7, 0, 7);
		Game.Run ("LanletraPlugin.onRewarded 1");
		Assert.Equal ("(0, 0, -20)", game.car.transform.position.ToString ());
		Assert.True (game.startTimer);
		Assert.False (game.Controls [21].activeSelf);
		Assert.Equal (500, PlayerPrefs.GetInt ("Coins"));
	}

	[Fact]
	public void ParkingDetectionAndTheSlotsPlacesThenComplete () {
		Gamehandler game = Playing ();
		ParkingDetection slot = game.practiceLevels [0].transform.GetChild (2).GetChild (0).GetComponent<ParkingDetection> ();
		Transform parking = slot.transform.parent;
		Game.Run ("trigger enter ParkingDetection");
		Assert.True (slot.check);
		Game.Run ("trigger exit ParkingDetection");
		Assert.False (slot.check);

		Game.Run ("Gamehandler.respwanParkingPosition");
		Assert.Equal ("(10, 0, 20)", slot.transform.position.ToString ());
		Assert.False (parking.GetChild (1).gameObject.activeSelf);
		Assert.True (parking.GetChild (2).gameObject.activeSelf);
		Game.Run ("set Gamehandler.respawnCheckerThirdTime false", "Gamehandler.respwanParkingPosition");
		Assert.Equal ("(20, 0, 20)", slot.transform.position.ToString ());
		Assert.False (parking.GetChild (2).gameObject.activeSelf);
		Assert.True (parking.GetChild (3).gameObject.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("LevelsUnlocked"));
		Game.Run ("Gamehandler.respwanParkingPosition");
		Assert.Equal (2, PlayerPrefs.GetInt ("LevelsUnlocked"));
	}

	[Theory]
	[InlineData (60, "0 : 20", 3, 50)]
	[InlineData (30, "0 : 50", 2, 40)]
	[InlineData (10, "1 : 10", 1, 20)]
	public void StarsAndCoinsByTimeUsedAndTheNextLevelUnlocked (int timeLeft, string timeUsed, int stars, int coins) {
		Gamehandler game = Playing (4);
		Game.Run ("set Gamehandler.currentLevelTime " + timeLeft + ".5", "Gamehandler.levelCompleteHandler");
		Assert.Equal (6, PlayerPrefs.GetInt ("LevelsUnlocked"));
		Assert.Equal (500 + coins, PlayerPrefs.GetInt ("Coins"));
		Assert.Equal (stars, PlayerPrefs.GetInt (MyPlayerPrefs.stars + 4 + 1));
		string output = Game.Run ("wait 11");
		Assert.True (game.levelCompleteDialogue.activeSelf);
		Assert.Equal (stars, System.Array.FindAll (game.stars, s => s.activeSelf).Length);
		Assert.Equal (coins.ToString (), game.levelCompleteCoins.text);
		Assert.Equal (timeUsed, game.levelCompleteTime.text);
		Assert.Contains ("OZAnalytics.showInterstitialAd()", output);
		Assert.Contains ("[chartboost] showInterstitial(Home Screen)", Game.Run ("Gamehandler.homeButtonClicked"));
	}

	[Fact]
	public void PauseResumeRestartHomeNext () {
		Gamehandler game = Playing ();
		Game.Run ("Gamehandler.pauseButtonClicked");
		Assert.True (game.PauseDialogue.activeSelf && !game.Controls [0].activeSelf);
		Assert.Equal (0.00001f, Time.timeScale);
		Game.Run ("Gamehandler.resumeButtonClicked", "wait 2");
		Assert.True (game.afterResumeSheet.activeSelf && !game.PauseDialogue.activeSelf);
		Assert.True (game.afterpausetext [2].enabled);
		Game.Run ("wait 1.1");
		Assert.False (game.afterResumeSheet.activeSelf);
		Assert.True (game.Controls [0].activeSelf);
		Assert.Equal (1, Time.timeScale);

		Game.Run ("Gamehandler.restartButtonClicked");
		Assert.NotSame (game, Game.Find<Gamehandler> ());
		Assert.Equal (0, Game.Find<Gamehandler> ().current_level);
		Game.Run ("Gamehandler.nextButtonClicked");
		Assert.Equal (1, Game.Find<Gamehandler> ().current_level);
		Game.Run ("Gamehandler.homeButtonClicked");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Playing (29);
		Game.Run ("Gamehandler.nextButtonClicked");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void TutorialPlayAndSkip () {
		Game.Load ("GamePlay");
		Gamehandler game = Game.Find<Gamehandler> ();
		Game.Run ("Gamehandler.showTutorialDialogue");
		Assert.True (game.tutorailDialogue.activeSelf);
		Game.Run ("Gamehandler.playButtonClicked");
		Assert.True (game.startTimer && !game.tutorailDialogue.activeSelf && game.Controls [0].activeSelf);
		Game.Run ("Gamehandler.skipButtonClicked");
		Assert.Equal (4, PlayerPrefs.GetInt ("LevelsUnlocked"));
		Assert.Equal (4, Game.Find<Gamehandler> ().current_level);
	}

	static bool Hint (GameObject control, bool child = false) {
		return (child ? control.transform.GetChild (0).gameObject : control).GetComponent<Animation> ().enabled;
	}

	[Fact]
	public void TutorialControlAnimationsStartAndStop () {
		Gamehandler game = Playing ();
		Assert.True (Hint (game.Controls [0]));
		Game.Run ("Gamehandler.stopRaceAnim", "Gamehandler.startBrakeAnim");
		Assert.False (Hint (game.Controls [0]));
		Assert.Equal ("(0.8, 0.8, 0.8)", game.Controls [0].transform.localScale.ToString ());
		Assert.True (Hint (game.Controls [1]));
		Game.Run ("Gamehandler.stopBrakeAnim", "Gamehandler.startGearAnim");
		Assert.False (Hint (game.Controls [1]));
		Assert.True (Hint (game.Controls [2]) && Hint (game.Controls [2], true) && game.Controls [2].GetComponent<Animator> ().enabled);
		Game.Run ("Gamehandler.stopGearAnim");
		Assert.False (Hint (game.Controls [2]) || Hint (game.Controls [2], true) || game.Controls [2].GetComponent<Animator> ().enabled);

		game = Playing (1);
		Game.Run ("Gamehandler.startRaceAnim", "Gamehandler.stopRaceAnim");
		Assert.True (Hint (game.Controls [3], true));
		Game.Run ("Gamehandler.stopSteeringAnim");
		Assert.False (Hint (game.Controls [3], true));
	}

	[Fact]
	public void FreeCameraFollowsADragInCameraMode4UnlessBound () {
		Gamehandler game = Playing (1);
		Transform freeCamera = game.freeCamera.transform;
		string drag = "touch Moved 740 100";
		Game.Run ("set RCC_Camera.cameraSwitchCount 4", "Gamehandler.respawnAtHitPosition12", "touch Began 100 100", drag);
		Assert.True (game.freeCamera.activeSelf);
		Assert.Equal ("(32, 90, 0)", freeCamera.rotation.ToString ());
		Game.Run ("Gamehandler.BoundFreeCam", "touch Began 740 100", "touch Moved 100 100");
		Assert.Equal ("(32, 90, 0)", freeCamera.rotation.ToString ());
		Game.Run ("Gamehandler.ReleaseFreeCam", "touch Began 740 100", "touch Moved 100 100");
		Assert.Equal ("(32, 0, 0)", freeCamera.rotation.ToString ());
		Game.Run ("set RCC_Camera.cameraSwitchCount 1", "touch Began 100 100", drag);
		Assert.Equal ("(32, 0, 0)", freeCamera.rotation.ToString ());
		Game.Run ("set Gamehandler.currentLevelTime 0", "wait 0.1");
		Assert.False (game.freeCamera.activeSelf);
	}

	[Fact]
	public void FailAndCompleteCamerasTurnUntilTheFailDialogue () {
		Gamehandler game = Playing ();
		float failed = game.failCamera.transform.rotation.eulerAngles.y;
		float completed = game.dummyCamera.transform.rotation.eulerAngles.y;
		Assert.True (failed > 0 && completed > 0);
		Game.Run ("Gamehandler.levelFailHandler");
		failed = game.failCamera.transform.rotation.eulerAngles.y;
		Game.Run ("wait 1");
		Assert.Equal (failed, game.failCamera.transform.rotation.eulerAngles.y);
		Assert.True (game.dummyCamera.transform.rotation.eulerAngles.y > completed);
	}
}
