// The scenes, as Unity's scene files would hold them: each builder makes the objects and components
// that the scripts read, at the child indices they read them, with the fields wired as in the
// inspector. Blank placeholders only: no art.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {

	/// <summary>
	/// Hands Player each scene's name together with the builder that makes that scene's objects.
	/// </summary>
	public static void Register () {
		Player.Register ("MainMenu", MainMenu);
		Player.Register ("LevelSelection", LevelSelection);
		Player.Register ("GamePlay", GamePlay);
		Player.Register ("Demo", Demo);
	}

	/// <summary>
	/// Sets the parent before the active flag, which is only the object's own: card1 below is
	/// active itself, yet inactive in the hierarchy while LevelSelection is off.
	/// </summary>
	static GameObject Make (string name, Transform parent = null, bool active = true) {
		GameObject gameObject = new GameObject (name);
		gameObject.transform.SetParent (parent);
		gameObject.SetActive (active);
		return gameObject;
	}

	/// <summary>
	/// Each component gets an object of its own, with the given name.
	/// </summary>
	static T Add<T> (string name, Transform parent = null, bool active = true) where T : Component, new() {
		return Make (name, parent, active).AddComponent<T> ();
	}

	// a tutorial hint's animation, off until the game starts it
	static void Hint<T> (GameObject gameObject) where T : Behaviour, new() {
		gameObject.AddComponent<T> ().enabled = false;
	}

	/// <summary>
	/// Turns every ad and analytics flag on, puts banner and native ads at the bottom and sizes the
	/// native ad at 320 by 250; MainMenu, GamePlay and Demo each build their own copy.
	/// </summary>
	static LanletraPlugin Plugin () {
		LanletraPlugin plugin = Add<LanletraPlugin> ("LanletraPlugin");
		plugin.HAS_ADMOB_BANNER_AD = plugin.HAS_ADMOB_INTERSTITIAL_AD = plugin.HAS_ADMOB_NATIVE_AD = true;
		plugin.HAS_ADMOB_REWARD_VIDEO_AD = plugin.HAS_FIREBASE_ANALYTICS = true;
		plugin.bannerGravity = plugin.nativeGravity = LanletraPlugin.GRAVITY.GRAVITY_BOTTOM;
		plugin.nativeAdSize = new Vector2 (320, 250);
		return plugin;
	}

	static void MainMenu () {
		MainMenuScript menu = Add<MainMenuScript> ("MainMenuScript");
		menu.ozplugin = Plugin ();
		menu.MainMenu = Make ("MainMenu");
		menu.LevelSelection = Make ("LevelSelection", null, false);
		menu.card1 = Make ("card1", menu.LevelSelection.transform);
		menu.card2 = Make ("card2", menu.LevelSelection.transform, false);
		// Levels 1 to 15 go under card1 and 16 to 30 under card2, so LevelN is child N-1 or N-16
		// of its card; only Level1 starts clickable.
		for (int i = 1; i <= 30; i++)
			Add<Button> ("Level" + i, (i <= 15 ? menu.card1 : menu.card2).transform).interactable = i == 1;
		menu.buttonSound = Add<AudioSource> ("buttonSound");
	}

	static void LevelSelection () {
		CardsSetter setter = Add<CardsSetter> ("CardsSetter");
		setter.levelCards = Make ("levelCards");
		// Card i becomes child i-1 of levelCards; all 55 start inactive.
		for (int i = 1; i <= 55; i++)
			Make ("Card" + i, setter.levelCards.transform, false);
		setter.parentCard = Make ("parentCard");
		// The two arrays pair by index, and the slots become parentCard's children 0 to 4 in this
		// order.
		string[] places = { "left", "middle", "right", "spareRight", "spareLeft" };
		Vector3[] positions = { new Vector3 (-250, -36, 0), new Vector3 (20, -76, 0), new Vector3 (280, -36, 0), new Vector3 (380, -36, 0), new Vector3 (-400, -36, 0) };
		for (int i = 0; i < 5; i++) {
			// The left, middle and right slots start active; the two spare slots start inactive.
			MovementScript slot = Add<MovementScript> (places [i], setter.parentCard.transform, i < 3);
			slot.cardProperty = new CardProperty [2];
			for (int c = 0; c < 2; c++) {
				// Child 0 is the card and child 1 its lock (for example leftCard and leftLock),
				// both at the slot's position, each with an Image and a CardProperty whose single
				// true flag names the slot.
				GameObject child = Make (places [i] + (c == 0 ? "Card" : "Lock"), slot.transform);
				child.transform.localPosition = positions [i];
				child.AddComponent<Image> ();
				CardProperty card = slot.cardProperty [c] = child.AddComponent<CardProperty> ();
				card.leftCard = i == 0;
				card.middleCard = i == 1;
				card.rightCard = i == 2;
				card.spareRightCard = i == 3;
				card.spareLeftCard = i == 4;
			}
		}
		// The anchors follow the slots as children 5 to 7, in the order left, right, middle, each
		// placed at its slot's position.
		foreach (int i in new[] { 0, 2, 1 })
			Make (places [i] + "Anchor", setter.parentCard.transform).transform.localPosition = positions [i];
		StopTweens tweens = Add<StopTweens> ("StopTweens");
		tweens.leftButton = Add<Button> ("leftButton").gameObject;
		tweens.rightButton = Add<Button> ("rightButton").gameObject;
		// StopTweens and CardsSetter share one button sound.
		tweens.buttonSound = setter.buttonSound = Add<AudioSource> ("buttonSound");
		setter.selectionScreenSound = Add<AudioSource> ("selectionScreenSound");
	}

	static void GamePlay () {
		Gamehandler game = Add<Gamehandler> ("Gamehandler");
		game.ozplugin = Plugin ();
		game.car = Make ("Car");
		// The tag is how the trigger command finds the car and its Collider.
		game.car.tag = "Car";
		game.car.AddComponent<Rigidbody> ();
		game.car.AddComponent<Collider> ();
		game.car.AddComponent<RCC_CarControllerV3> ();
		game.availableCars = new GameObject [3];
		for (int i = 0; i < 3; i++)
			game.availableCars [i] = Make ("TukTuk" + (i + 1), game.car.transform, false);
		RCC_Camera rccCamera = Add<RCC_Camera> ("RCCCamera");
		game.rccCamera = rccCamera.gameObject;
		game.freeCamera = Make ("FreeCamera", null, false);
		// The free camera starts inactive, and its TouchCamera1 is linked to the RCC camera's
		// component.
		game.freeCamera.AddComponent<TouchCamera1> ().FreeCamera = rccCamera;
		game.cameraRotationHandler1 = Add<CameraRotationLevelFail> ("FailCamera");
		game.failCamera = game.cameraRotationHandler1.gameObject;
		// The fail and complete cameras exist from the start, but their Camera components are
		// disabled.
		game.failCamera.AddComponent<Camera> ().enabled = false;
		game.cameraRotationHandler = Add<CameraRotationLevelComplete> ("CompleteCamera");
		game.dummyCamera = game.cameraRotationHandler.gameObject;
		game.dummyCamera.AddComponent<Camera> ().enabled = false;

		game.loading = Make ("Loading");
		// Loading0 to Loading4 are children 0 to 4; only children 3 and 4 get an Animator.
		for (int i = 0; i < 5; i++)
			Make ("Loading" + i, game.loading.transform);
		game.loading.transform.GetChild (3).gameObject.AddComponent<Animator> ();
		game.loading.transform.GetChild (4).gameObject.AddComponent<Animator> ();

		game.ObjectiveDialogue = Make ("ObjectiveDialogue", null, false);
		game.txt = Add<Text> ("ObjectiveText", game.ObjectiveDialogue.transform);
		game.tutorailDialogue = Make ("TutorialDialogue", null, false);
		game.txt2 = Add<Text> ("TutorialText", game.tutorailDialogue.transform);
		game.PauseDialogue = Make ("PauseDialogue", null, false);
		game.afterResumeSheet = Make ("AfterResumeSheet", null, false);
		game.afterpausetext = new Text [3];
		// afterpausetext 0, 1 and 2 are named Resume3, Resume2 and Resume1.
		for (int i = 0; i < 3; i++)
			Hint<Text> ((game.afterpausetext [i] = Add<Text> ("Resume" + (3 - i), game.afterResumeSheet.transform)).gameObject);
		game.levelFailDialogue = Make ("LevelFailDialogue", null, false);
		game.levelCompleteDialogue = Make ("LevelCompleteDialogue", null, false);
		Transform complete = game.levelCompleteDialogue.transform;
		game.stars = new GameObject [3];
		for (int i = 0; i < 3; i++)
			game.stars [i] = Make ("Star" + (i + 1), complete, false);
		game.levelCompleteTime = Add<Text> ("LevelCompleteTime", complete);
		game.levelCompleteCoins = Add<Text> ("LevelCompleteCoins", complete);
		game.coinImage = Make ("CoinImage", complete, false);
		game.spareCoinImage = Make ("SpareCoinImage", complete, false);

		string[] controls = { "Race", "Brake", "Gear", "Steering" };
		// Indices 0 to 3 are Race, Brake, Gear and Steering, 4 to 20 are Control4 to Control20,
		// and 21 is the repair panel; all start inactive.
		game.Controls = new GameObject [22];
		for (int i = 0; i < 22; i++)
			game.Controls [i] = Make (i < 4 ? controls [i] : i == 21 ? "RepairPanel" : "Control" + i, null, false);
		// Race, Brake and Gear get a disabled Animation; Gear also gets a disabled Animator and a
		// GearHint child with both, and Steering gets a SteeringHint child with an Animation.
		for (int i = 0; i < 3; i++)
			Hint<Animation> (game.Controls [i]);
		Hint<Animator> (game.Controls [2]);
		GameObject gearHint = Make ("GearHint", game.Controls [2].transform);
		Hint<Animation> (gearHint);
		Hint<Animator> (gearHint);
		Hint<Animation> (Make ("SteeringHint", game.Controls [3].transform));
		Transform repair = game.Controls [21].transform;
		// The repair timer and the coin texts sit under the repair panel, so they are inactive in
		// the hierarchy whenever the panel is off.
		game.respawnImage = Add<Image> ("RepairTimer", repair);
		game.totalCoins = Add<Text> ("TotalCoins", repair);
		game.requiredCoins = Add<Text> ("RequiredCoins", repair);
		game.TimeText = new Text[] { Add<Text> ("Time0"), Add<Text> ("Time7"), Add<Text> ("Time14") };

		game.levelCompleteSound = Add<AudioSource> ("levelCompleteSound");
		game.levelFailSound = Add<AudioSource> ("levelFailSound");
		game.ButtonClickSound = Add<AudioSource> ("ButtonClickSound");
		game.starsSound = Add<AudioSource> ("starsSound");
		game.coinsSound = Add<AudioSource> ("coinsSound");
		game.gpSound = Add<AudioSource> ("gpSound");

		game.practiceLevels = new GameObject [30];
		// PracticeLevelN sits (N-1) times 100 units along x (PracticeLevel3 at 200) and holds
		// StartPoint, CameraPoints and Parking as children 0 to 2.
		for (int i = 0; i < 30; i++) {
			Transform level = (game.practiceLevels [i] = Make ("PracticeLevel" + (i + 1), null, false)).transform;
			level.position = new Vector3 (i * 100, 0, 0);
			// The start point is 20 units back from the level's origin on z.
			Make ("StartPoint", level).transform.localPosition = new Vector3 (0, 0, -20);
			Make ("CameraPoint", Make ("CameraPoints", level).transform);
			// Parking's children are Slot with the ParkingDetection, Marker, then the inactive
			// SecondPlace and ThirdPlace, whose Place children sit at (10, 0, 20) and (20, 0, 20).
			Transform parking = Make ("Parking", level).transform;
			Make ("Slot", parking).AddComponent<ParkingDetection> ();
			Make ("Marker", parking);
			Make ("Place", Make ("SecondPlace", parking, false).transform).transform.localPosition = new Vector3 (10, 0, 20);
			Make ("Place", Make ("ThirdPlace", parking, false).transform).transform.localPosition = new Vector3 (20, 0, 20);
		}
	}

	static void Demo () {
		// The demo scene gets only the plugin and two texts.
		DemoScene demo = Add<DemoScene> ("DemoScene");
		demo.ozplugin = Plugin ();
		demo.toastLabel = Add<Text> ("ToastLabel");
		demo.dummy_text = Add<Text> ("DummyText");
	}
}
