/*
 * Runs the main menu and level-selection screen. Start shows an interstitial ad, and the play
 * button swaps to the level panel and enables the unlocked level buttons. A level button stores
 * its number in MyGameConstants.currentLevel and loads the GamePlay scene, while the arrow buttons
 * switch which of the two level cards is shown.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour
{
		public GameObject LevelSelection;
		public GameObject MainMenu;
		public GameObject card1, card2;
		public AudioSource buttonSound;
		public bool inLevelSelection;
    public LanletraPlugin ozplugin;
	/// <summary>
	/// Chooses which ad network shows the next interstitial; it starts false, so the first call on
	/// a new instance uses AdMob.
	/// </summary>
	bool check;
		// Use this for initialization
	void Start ()
	{
		ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.HomeScreen);
		Time.timeScale = 1;
		Application.targetFrameRate = 100;
		showMainMenuAds ();
	}

	void showMainMenuAds()
	{
		if (check) {
			ChartboostSDK.Chartboost.showInterstitial (ChartboostSDK.CBLocation.HomeScreen);
			check = false;
		} else {
			ozplugin.ShowAdMobInterstitial ();
			check = true;
		}
	}

		// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit ();
		}
	}


		public void playButtonSound ()
		{
				Debug.Log ("PlaybuttonClicked");
				buttonSound.Play ();
				inLevelSelection = true;
				LevelSelection.SetActive (true);
				MainMenu.SetActive (false);
				levelselectionActivation ();
		}

		public void levelselectionActivation ()
		{
				Debug.Log ("Levels unlocked are : " + PlayerPrefs.GetInt (MyPlayerPrefs.levelsUnlocked));
				int levelunlocked = PlayerPrefs.GetInt (MyPlayerPrefs.levelsUnlocked);
				// Levels 0 to 14 are children of card1 and later ones are children of card2: with
				// 18 unlocked, card1 children 0 to 14 and card2 children 0 to 2 become clickable.
				// A missing key reads as 0, which enables none.
				for (int i = 0 ; i < levelunlocked; i++) {
						if (i < 15) {
								card1.transform.GetChild (i).gameObject.GetComponent<UnityEngine.UI.Button> ().interactable = true;
						}
						if (i >= 15) {
								card2.transform.GetChild (i - 15).gameObject.GetComponent<UnityEngine.UI.Button> ().interactable = true;
						}
				}
		}

		public void levelSelection (int i)
		{
				// Set before the load so the value is already in place when GamePlay starts.
				MyGameConstants.currentLevel = i;
				Application.LoadLevel ("GamePlay");
		}

		public void rightButton ()
		{
				card2.SetActive (true);
				card1.SetActive (false);
		}

		public void leftButton ()
		{
				card1.SetActive (true);
				card2.SetActive (false);
		}

		public void backButton ()
		{
				LevelSelection.SetActive (false);
				MainMenu.SetActive (true);
		}

		public void rateUSButton ()
		{
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.parkinggame");
		}

		public void moreAppsButton ()
		{
				Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
		}
}
