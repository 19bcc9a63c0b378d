using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests {

	static Button[] LevelButtons () {
		return UnityEngine.Object.FindObjectsOfType (typeof (Button), true).Cast<Button> ().ToArray ();
	}

	[Fact]
	public void OpeningCachesChartboostAndShowsTheInterstitial () {
		string output = Game.Load ("MainMenu");
		Assert.Contains ("[chartboost] cacheInterstitial(Home Screen)", output);
		Assert.Contains ("OZAnalytics.showInterstitialAd()", output);
		Assert.Equal (100, Application.targetFrameRate);
	}

	[Fact]
	public void PlayUnlocksTheUnlockedLevelsOnBothPages () {
		Game.Load ("MainMenu");
		PlayerPrefs.SetInt ("LevelsUnlocked", 17);
		Game.Run ("MainMenuScript.playButtonSound");
		MainMenuScript menu = Game.Find<MainMenuScript> ();
		Assert.True (menu.LevelSelection.activeSelf);
		Assert.False (menu.MainMenu.activeSelf);
		Assert.Equal (Enumerable.Range (1, 30).Select (i => i <= 17), LevelButtons ().Select (b => b.interactable));
	}

	[Fact]
	public void PickingALevelLoadsGamePlayAtThatLevel () {
		Game.Load ("MainMenu");
		Game.Run ("MainMenuScript.levelSelection 5");
		Gamehandler game = Game.Find<Gamehandler> ();
		Assert.Equal ("GamePlay", Application.loadedLevelName);
		Assert.Equal (5, game.current_level);
		Assert.True (game.practiceLevels [5].activeSelf);
		Assert.Equal (game.practiceLevels [5].transform.GetChild (0).position.ToString (), game.car.transform.position.ToString ());
	}

	[Fact]
	public void PagesBackUrlsAndEscape () {
		Game.Load ("MainMenu");
		MainMenuScript menu = Game.Find<MainMenuScript> ();
		Game.Run ("MainMenuScript.playButtonSound", "MainMenuScript.rightButton");
		Assert.True (menu.card2.activeSelf && !menu.card1.activeSelf);
		Game.Run ("MainMenuScript.leftButton", "MainMenuScript.backButton");
		Assert.True (menu.card1.activeSelf && !menu.card2.activeSelf);
		Assert.True (menu.MainMenu.activeSelf && !menu.LevelSelection.activeSelf);
		string output = Game.Run ("MainMenuScript.rateUSButton", "MainMenuScript.moreAppsButton");
		Assert.Contains ("OpenURL https://play.google.com/store/apps/details?id=", output);
		Assert.Contains ("OpenURL https://play.google.com/store/apps/developer?id=", output);
		Assert.False (Player.quit);
		Game.Run ("key Escape");
		Assert.True (Player.quit);
	}

	static string[] Shown () {
		Transform cards = Game.Find<CardsSetter> ().levelCards.transform;
		return Enumerable.Range (0, 55).Select (cards.GetChild).Where (c => c.gameObject.activeSelf).Select (c => c.name + c.localPosition).ToArray ();
	}

	static bool[] Locks () {
		Transform slots = Game.Find<CardsSetter> ().parentCard.transform;
		return Enumerable.Range (0, 3).Select (i => slots.GetChild (i).GetChild (1).GetComponent<Image> ().enabled).ToArray ();
	}

	[Fact]
	public void CarouselOpensOn55_1_2AtTheAnchorsWithLocks () {
		Game.Load ("LevelSelection");
		Assert.Equal (new[] { "Card1(20, -76, 0)", "Card2(280, -36, 0)", "Card55(-250, -36, 0)" }, Shown ());
		Assert.Equal (new[] { true, false, true }, Locks ());
	}

	[Fact]
	public void RotatingWrapsThrough1To55AndLocksFollowTheUnlockedLevels () {
		Game.Load ("LevelSelection");
		Game.Run ("CardsSetter.setCards", "CardsSetter.unlockLevels");
		Assert.Equal (new[] { "Card52(-250, -36, 0)", "Card53(20, -76, 0)", "Card54(280, -36, 0)" }, Shown ());
		Assert.Equal (new[] { true, true, true }, Locks ());
		PlayerPrefs.SetInt ("LevelsUnlocked", 55);
		Game.Run ("CardsSetter.setCardsOnRightRotation", "CardsSetter.unlockLevelsOnRight");
		Assert.Equal (new[] { "Card1(20, -76, 0)", "Card2(280, -36, 0)", "Card55(-250, -36, 0)" }, Shown ());
		Assert.Equal (new[] { false, false, false }, Locks ());
		Game.Run ("CardsSetter.setCardsOnRightRotation");
		Assert.Equal (new[] { "Card3(-250, -36, 0)", "Card4(20, -76, 0)", "Card5(280, -36, 0)" }, Shown ());
	}

	[Fact]
	public void CardSlotsMoveOnePlace () {
		Game.Load ("LevelSelection");
		Game.Run ("MovementScript.MoveToRight", "wait 1", "MovementScript.MoveToRight", "wait 1", "MovementScript.MoveToLeft", "wait 1");
		Transform slots = Game.Find<CardsSetter> ().parentCard.transform;
		string[] places = Enumerable.Range (0, 5).Select (i => {
			MovementScript slot = slots.GetChild (i).GetComponent<MovementScript> ();
			CardProperty card = slot.cardProperty [1];
			string place = card.leftCard ? "left" : card.middleCard ? "middle" : card.rightCard ? "right" : card.spareRightCard ? "spareRight" : "spareLeft";
			return place + (slot.gameObject.activeSelf ? "" : " hidden");
		}).ToArray ();
		Assert.Equal (new[] { "middle", "right", "spareRight hidden", "spareLeft hidden", "left" }, places);
	}

	[Fact]
	public void ArrowsOffForOneSecondAndBackToMainMenu () {
		Game.Load ("LevelSelection");
		StopTweens tweens = Game.Find<StopTweens> ();
		Game.Run ("StopTweens.stopAllTweens", "wait 0.9");
		Assert.False (tweens.leftButton.GetComponent<Button> ().interactable || tweens.rightButton.GetComponent<Button> ().interactable);
		Game.Run ("wait 0.1");
		Assert.True (tweens.leftButton.GetComponent<Button> ().interactable && tweens.rightButton.GetComponent<Button> ().interactable);
		Game.Run ("CardsSetter.backButtonHandler");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}
}
