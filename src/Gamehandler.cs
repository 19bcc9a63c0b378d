/*
 * Runs one gameplay scene of a level-based parking game: Start reads the level number from
 * MyGameConstants, activates that entry of practiceLevels and places the car on its first child,
 * and the objective dialogue's OK button starts a countdown of four times the level's totaltime
 * entry. Update drains that countdown and saves a car pose every 76 frames, which both respawn
 * methods restore after a fail. Success runs through respwanParkingPosition into
 * levelCompleteHandler, which scores stars and coins, unlocks the next level and plays the result
 * dialogue. The respawnClicked flag is shared by the repair timer and levelFailHandler and decides
 * whether the fail screen appears.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Gamehandler : MonoBehaviour
{
		public LanletraPlugin ozplugin;
		/// <summary>
		/// Alternates the interstitial network in showAds; it starts false, so the first ad in each
		/// scene load is the AdMob one.
		/// </summary>
		bool check;
		public GameObject car;
		public GameObject[] availableCars;
		Transform obj;
		Vector3 directions;
		Quaternion rotation;
		int selectedCar;
		public CameraRotationLevelComplete cameraRotationHandler;
		public CameraRotationLevelFail cameraRotationHandler1;
		public GameObject failCamera;
		public bool rotateCamera;
		public GameObject rccCamera;
		public GameObject dummyCar;
		public GameObject[] dummyCarBodies;
		public GameObject dummyCamera;
		int loadCounter;
		public GameObject loading;
		public GameObject levelCompleteDialogue;
		public AudioSource levelCompleteSound;
		public GameObject levelFailDialogue;
		public AudioSource levelFailSound;
		public GameObject	   tutorailDialogue;
		public GameObject      PauseDialogue;
		public AudioSource     ButtonClickSound;
		/// <summary>
		/// Laid out in blocks of seven, one block per control layout, starting at index randomUi;
		/// index 21 is the repair panel shown by RepairTimer.
		/// </summary>
		public GameObject[]        Controls;
		public GameObject ObjectiveDialogue;
		public GameObject[] stars;
		public Text txt, txt2;
		public Text[] afterpausetext;
		public GameObject afterResumeSheet;
		/// <summary>
		/// Offset of the active control block in Controls (0, 7 or 14); it also picks which
		/// TimeText shows the countdown.
		/// </summary>
		public int randomUi;
		public GameObject[] practiceLevels;
		public int current_level;
		int total_levels;
		bool LoadLevel;
		int levelToBeSet;
		public GameObject careerModeEnvironment, careerModeLevels;
		bool steeringChecker, gearChecker;
		bool animController;
		/// <summary>
		/// respawnChecker records that the first extra spot was used; respawnCheckerThirdTime false
		/// means a third spot is still pending (set for levels above 44).
		/// </summary>
		public bool respawnChecker, respawnCheckerThirdTime;
		public GameObject freeCamera;
		int frameCounter;
		/// <summary>
		/// Last saved car pose, refreshed every 76 frames while hit is false; the respawn methods
		/// put the car back here.
		/// </summary>
		Vector3 oldPosition;
		Quaternion oldrotation;
		public bool hit;
		public bool respawnClicked;
		public Image respawnImage;
		public Text totalCoins,requiredCoins;
		/// <summary>
		/// Coin price of one repair; RepairMeDialogue raises it by 10 before each offer, so the
		/// first offer costs 25.
		/// </summary>
		int coinsToRepair;
		int invokeTimer;
		public bool gameFailed;
		public bool startTimer;
		public float[] totaltime;
		public float currentLevelTime;
		public Text[] TimeText;
		public Text levelCompleteTime;
		int starsCount;
		public AudioSource starsSound;
		public Text levelCompleteCoins;
		int coinsEarned;
		public GameObject coinImage, spareCoinImage;
		public AudioSource coinsSound;
		public int randomUserInterface;
		public GameObject delayControlImage;
		bool displayAdsOnce;
		public AudioSource gpSound;

		void Awake ()
		{
				// Writes this key on every gameplay scene load.
				PlayerPrefs.SetInt("ChartBoastPart",1);
				LoadingAnimation ();
				// With integer arguments Random.Range excludes the upper bound, so this yields 0,
				// and randomUiSelector leaves 0 unchanged.
				randomUi = Random.Range (0,1);
				randomUserInterface = randomUi;
				randomUiSelector ();
				// One randomly chosen entry of availableCars is switched on.
				selectedCar = Random.Range (0,availableCars.Length);
				availableCars [selectedCar].SetActive (true);
		}

		/// <summary>
		/// Maps a layout number of 1 or 2 to the start of its seven-entry block in Controls (7 or
		/// 14); any other value is left as is.
		/// </summary>
		public void randomUiSelector ()
		{
				if (randomUi == 1) {
						randomUi = 7;
				} else if (randomUi == 2) {
						randomUi = 14;
				}
		}

		// Use this for initialization
		void Start ()
		{
			ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.HomeScreen);
			// rewardUser runs when the plugin's static reward event fires, which grants a free
			// respawn.
			LanletraPlugin.onRewardedEvent += rewardUser;

			loadCounter = 0;
				invokeTimer = 0;
				coinsToRepair = 15;
				levelCompleteTime.text = null;
				levelCompleteCoins.text = null;
				totalCoins.text = null;
				requiredCoins.text = null;
				coinsEarned = 0;
				starsCount = 0;
				// Base times in seconds, indexed by current_level; the level gets four times this
				// value, and the star thresholds are one and three times it.
				totaltime = new float[56]{18,18,18,18,20,25,25,60,30,30,25,60,40,35,45,18,18,18,18,25,25,25,35,35,42,35,35,40,50,55,90,80,80,90,70,100,50,60,105,80,120,130,100,80,70,120,100,140,130,100,150,150,150,130,130,150};
				frameCounter = 0;
				// Reads the coin balance, defaulting to 500 on first run, and writes it back so
				// later GetInt calls without a default see it.
				PlayerPrefs.SetInt (MyPlayerPrefs.coins, PlayerPrefs.GetInt (MyPlayerPrefs.coins, 500));
				current_level = MyGameConstants.currentLevel;
				print ("current lvele" + current_level);
				// For example, level 0 has a base of 18, so the countdown starts at 72 seconds.
				currentLevelTime = totaltime [current_level] * 4;
				total_levels = 30;
				respawnCheckerThirdTime = true;
				set_level ();
		}

		// Update is called once per frame
		void Update ()
		{
				// startTimer is set only by the dialogue buttons and the respawn methods, so no
				// time passes while the objective dialogue is open.
				if (startTimer) {
						currentLevelTime -= Time.deltaTime;
						if (randomUi == 0) {
								TimeText [0].text = ToMinuteSeconds ((int)currentLevelTime);
						} else if (randomUi == 7) {
								TimeText [1].text = ToMinuteSeconds ((int)currentLevelTime);
						} else {
								TimeText [2].text = ToMinuteSeconds ((int)currentLevelTime);
						}

						// respawnClicked is cleared first so that levelFailHandler's guard lets
						// the fail screen through; the car is made kinematic and hit is set so it
						// stops moving and its saved pose stops updating.
						if (currentLevelTime <= 0) {
								respawnClicked = false;
								levelFailHandler ();
								startTimer = false;
								hideControls ();
								cameraRotationHandler1.GetComponent<Camera> ().enabled = true;
								DeactivateFreeCam ();
								rccCamera.SetActive (true);
								hit = true;
								car.GetComponent<Rigidbody> ().isKinematic = true;
						}
				}
				// The counter climbs to 75 and the snapshot is taken on the next frame, so the
				// pose is saved every 76 frames; nothing is saved while hit is true.
				if (frameCounter == 75 && !hit) {
						frameCounter = 0;
						oldPosition = new Vector3 (car.transform.position.x, car.transform.position.y, car.transform.position.z);
						oldrotation = car.transform.rotation;
				} else if (!hit) {
						frameCounter++;
				}
		}

		/// <summary>
		/// For example, 72 gives "1 : 12" and 65 gives "1 : 05"; seconds under ten get a leading
		/// zero.
		/// </summary>
		string ToMinuteSeconds (float time)
		{
			
				int minutes = (int)(time / 60);
				int seconds = (int)(time % 60);
				if (seconds >= 10) {
						return minutes + " : " + seconds;
				} else {
						return minutes + " : 0" + seconds;
				}
		}

		public void LevelFailDecisionMaker ()
		{
				RepairMeDialogue ();
		}

		/// <summary>
		/// Re-invokes itself once per second; after eight repeats without a respawn it shows the
		/// fail screen, and a respawn stops the chain.
		/// </summary>
		void LevelFailDecisionMakerCoRoutine ()
		{
				if (invokeTimer != 8 && !respawnClicked) {
						invokeTimer++;
						Invoke ("LevelFailDecisionMakerCoRoutine", 1);
				} else if (invokeTimer == 8 && !respawnClicked) {
						levelFailHandler ();
				}
		}

		public void LoadingAnimation ()
		{
				StartCoroutine (loadIt ());
		}

		/// <summary>
		/// The loading screen stays up for 6.8 seconds in total; its children 3 and 4 must carry
		/// Animators with these state names.
		/// </summary>
		IEnumerator loadIt ()
		{
				yield return new WaitForSeconds (2);
				loading.transform.GetChild (3).GetComponent<Animator> ().Play ("fillBarAnim");
				loading.transform.GetChild (4).GetComponent<Animator> ().Play ("carAnim");
				yield return new WaitForSeconds (4.8f);
				loading.gameObject.SetActive (false);
		}

		/// <summary>
		/// Only the element at current_level is activated and all others are turned off; if
		/// current_level is outside the array, nothing is activated and the car is not placed.
		/// </summary>
		void set_level ()
		{
			

				for (int i = 0; i < practiceLevels.Length; i++) {
	
					
					if (current_level == i) {
							if (i > 44) {
									respawnCheckerThirdTime = false;
							}
							practiceLevels [i].SetActive (true);
							// The level's first child marks the car's start pose, and it also
							// seeds the respawn snapshot in case the car is hit before Update
							// saves one.
							obj = practiceLevels [i].transform.GetChild (0);
							directions = new Vector3 (obj.transform.position.x, obj.transform.position.y, obj.transform.position.z);
							oldPosition = new Vector3 (obj.transform.position.x, obj.transform.position.y, obj.transform.position.z);
							oldrotation = obj.rotation;
							rotation = obj.rotation;
							car.transform.position = directions;
							car.transform.rotation = rotation;
							car.SetActive (true);
							if (current_level >= 0) {
									Invoke ("showObjectiveDialogue", 4);
							} else {
									Invoke ("showTutorialDialogue", 8);
							}
					
					} else {
							practiceLevels [i].SetActive (false);
					}
				}
		}

		public void levelCompleteCameraHandler ()
		{
				startTimer = false;
				rccCamera.SetActive (false);
				dummyCamera.GetComponent<Camera> ().enabled = true;
				obj = practiceLevels [current_level].transform.GetChild (1).GetChild (0);
				directions = new Vector3 (obj.transform.position.x, obj.transform.position.y, obj.transform.position.z);
				rotation = obj.rotation;

				// Truncates the remaining time to whole seconds for positive values, so the
				// elapsed time below is whole seconds as well.
				currentLevelTime = (int)(currentLevelTime / 60) * 60 + (int)(currentLevelTime % 60);
				// Elapsed time is the allowance minus the time left. For example, with a base of
				// 18, an allowance of 72 and 50 left, 22 seconds have passed; that is over 18 but
				// within 54, so the result is 2 stars and 40 coins.
				if ((totaltime [current_level] * 4) - currentLevelTime <= totaltime [current_level]) {
						coinsEarned = 50;
						starsCount = 3;
				} else if ((totaltime [current_level] * 4) - currentLevelTime <= totaltime [current_level] * 3) {
						coinsEarned = 40;
						starsCount = 2;
				} else {
						coinsEarned = 20;
						starsCount = 1;
				}
				// Keeps the best star count; a lower result does not overwrite it.
				if (PlayerPrefs.GetInt (MyPlayerPrefs.stars + current_level + 1) < starsCount) {
						PlayerPrefs.SetInt (MyPlayerPrefs.stars + current_level + 1, starsCount);
				}
				PlayerPrefs.SetInt (MyPlayerPrefs.coins, PlayerPrefs.GetInt (MyPlayerPrefs.coins) + coinsEarned);
				StartCoroutine (levelCompleteDialogueshow ());
		}

		/// <summary>
		/// Waits 6 seconds (scaled time) before showing the dialogue, then shows one star every
		/// half second and, a second later, the elapsed time.
		/// </summary>
		IEnumerator levelCompleteDialogueshow ()
		{
				yield return new WaitForSeconds (6);
				levelCompleteDialogue.SetActive (true);
				for (int i = 0; i < starsCount; i++) {
						yield return new WaitForSeconds (0.5f);
						starsSound.Play ();
						stars [i].SetActive (true);
				}
				yield return new WaitForSeconds (1f);
				levelCompleteTime.text = ToMinuteSeconds ((int)(totaltime [current_level] * 4 - currentLevelTime));
				StartCoroutine (CoinsCounter ());
		}

		/// <summary>
		/// Raises the shown coin count by one every 0.02 seconds up to coinsEarned, then swaps the
		/// coin image and shows an interstitial.
		/// </summary>
		IEnumerator CoinsCounter ()
		{
				yield return new WaitForSeconds (0.02f);
				coinImage.SetActive (true);
				for (int i = 0; i < coinsEarned; i++) {
						coinsSound.Play ();
						yield return new WaitForSeconds (0.02f);
						levelCompleteCoins.text = (i + 1).ToString ();
				}
				coinImage.SetActive (false);
				spareCoinImage.SetActive (true);
		showAds ();


		}

		public void RepairMeDialogue ()
		{
				respawnClicked = false;
				// Each call makes repair cost 10 more coins, so repeated fails in one scene get
				// dearer.
				coinsToRepair += 10;
				totalCoins.text = PlayerPrefs.GetInt (MyPlayerPrefs.coins).ToString ();
				requiredCoins.text = coinsToRepair.ToString ();
				StartCoroutine (RepairTimer ());
		}

		void showAds()
		{
			// Switches ad networks on each call, so consecutive ads in this scene come from
			// different networks.
			if (check) {
				ChartboostSDK.Chartboost.showInterstitial (ChartboostSDK.CBLocation.HomeScreen);
				check = false;
			} else {
				ozplugin.ShowAdMobInterstitial ();
				check = true;
			}
		}

		void showAdsatHome()
		{
			if (check) {
				ChartboostSDK.Chartboost.showInterstitial (ChartboostSDK.CBLocation.HomeScreen);
				check = false;
			} else {
				ozplugin.ShowAdMobInterstitial ();
				check = true;
			}
		}

		/// <summary>
		/// After a one-second pause it shows the repair panel and drains its fill image until it
		/// reaches 0. Clicking respawn ends the loop early; levelFailHandler still runs afterwards,
		/// but its respawnClicked guard then skips the fail screen.
		/// </summary>
		IEnumerator RepairTimer ()
		{
				gpSound.Stop ();
				yield return new WaitForSeconds (1f);
				Controls [21].SetActive (true);
				while (respawnImage.fillAmount != 0) {
						if (!respawnClicked) {
								// The drain step uses frame time while the wait is 0.05 seconds,
								// so how long the bar lasts depends on the frame rate.
								respawnImage.fillAmount -= 0.4f * Time.deltaTime;
								yield return new WaitForSeconds (0.05f);
						} else {
								StopCoroutine (RepairTimer ());
								break;
						}
				}
				levelFailHandler ();
		}

		public void hideControls ()
		{
				// Hides the seven controls of the active layout block only.
				for (int i = 0; i < 7; i++) {
						Controls [randomUi + i].SetActive (false);
				}
		}

		public void DeactivateFreeCam ()
		{
				freeCamera.SetActive (false);
		}

		public void ActivateFreeCam ()
		{
				freeCamera.SetActive (true);
		}

		public void showControls ()
		{
				// Level 0 shows every control except block index 4, and the first call also starts
				// the race-button hint animation. Negative levels show nothing.
				if (current_level > 0) {
						for (int i = 0; i < 7; i++) {
								Controls [randomUi + i].SetActive (true);
						}
				} else if (current_level == 0) {
					Debug.Log("In Latest current_level0");
						if (!animController) {
								animController = true;
								startRaceAnim ();
						}
						Controls [randomUi + 0].SetActive (true);
						Controls [randomUi + 1].SetActive (true);
						Controls [randomUi + 2].SetActive (true);
						Controls [randomUi + 3].SetActive (true);
						Controls [randomUi + 5].SetActive (true);
						Controls [randomUi + 6].SetActive (true);
				}
		}

		public void ReleaseFreeCam ()
		{
				freeCamera.GetComponent<TouchCamera1> ().BoundCam = false;
		}

		public void BoundFreeCam ()
		{
				freeCamera.GetComponent<TouchCamera1> ().BoundCam = true;
		}

		/// <summary>
		/// Tutorial chaining: on level 1 the steering hint follows the race button once; on level 3
		/// it follows only after the gear hint is done.
		/// </summary>
		public void stopRaceAnim ()
		{
				BoundFreeCam ();
				Controls [randomUi + 0].transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
				Controls [randomUi + 0].GetComponent<Animation> ().enabled = false;
				if (current_level == 1 && !steeringChecker) {
						steeringChecker = true;
						startSteeringAnim ();
				} else if (current_level == 3 && !steeringChecker && gearChecker) {
						steeringChecker = true;
						startSteeringAnim ();
				}
		}

		public void stopGearAnim ()
		{
				BoundFreeCam ();
				Controls [randomUi + 2].transform.localScale = new Vector3 (1f, 1f, 1f);
				Controls [randomUi + 2].GetComponent<Animation> ().enabled = false;
				Controls [randomUi + 2].GetComponent<Animator> ().enabled = false;
				Controls [randomUi + 2].transform.GetChild (0).GetComponent<Animation> ().enabled = false;
				Controls [randomUi + 2].transform.GetChild (0).GetComponent<Animator> ().enabled = false;
				// On levels 2 and 3, finishing the gear hint starts the race-button hint once.
				if (current_level == 3 || current_level == 2) {
						if (!gearChecker) {
								gearChecker = true;
								startRaceAnim ();
						}
				}
		}

		public void stopSteeringAnim ()
		{
				BoundFreeCam ();
				Controls [randomUi + 3].transform.localScale = new Vector3 (1f, 1f, 1f);
				Controls [randomUi + 3].transform.GetChild (0).gameObject.GetComponent<Animation> ().enabled = false;
		}

		public void stopBrakeAnim ()
		{
				BoundFreeCam ();
				Controls [randomUi + 1].transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
				Controls [randomUi + 1].GetComponent<Animation> ().enabled = false;
		}

		public void startRaceAnim ()
		{
				Controls [randomUi + 0].GetComponent<Animation> ().enabled = true;
		}

		public void startGearAnim ()
		{
				Controls [randomUi + 2].GetComponent<Animator> ().enabled = true;
				Controls [randomUi + 2].transform.GetChild (0).GetComponent<Animation> ().enabled = true;
				Controls [randomUi + 2].transform.GetChild (0).GetComponent<Animator> ().enabled = true;
				Controls [randomUi + 2].GetComponent<Animation> ().enabled = true;
		}

		public void startBrakeAnim ()
		{	
				Controls [randomUi + 1].GetComponent<Animation> ().enabled = true;
		}

		public void startSteeringAnim ()
		{
				Controls [randomUi + 3].transform.GetChild (0).gameObject.GetComponent<Animation> ().enabled = true;
		}

		public void levelCompleteHandler ()
		{
				DeactivateFreeCam ();
				// levelCompleteCameraHandler stops the timer and credits coins and stars before
				// the dialogue coroutine starts.
				hideControls ();
				levelCompleteCameraHandler ();
				gpSound.Stop ();
				levelCompleteSound.Play ();
				// Unlocks at least current_level + 2 levels, so finishing level 0 leaves 2
				// unlocked; a higher stored value is kept.
				if (PlayerPrefs.GetInt (MyPlayerPrefs.levelsUnlocked) < current_level + 1 + 1) {
						PlayerPrefs.SetInt (MyPlayerPrefs.levelsUnlocked, current_level + 1 + 1);
				}
				Debug.Log ("Player prefs set are: " + PlayerPrefs.GetInt (MyPlayerPrefs.levelsUnlocked));
		}

		public void watchVideo ()
		{
				// Nothing happens if no rewarded video is ready; the respawn itself comes later
				// through rewardUser.
				if (ozplugin.isRewardedVideoAvailable ()) {
						ozplugin.ShowRewardedVideo ();
				}
		}

		public void rewardUser ()
		{
			Debug.Log ("In Rewarded");
			respawnAtHitPosition12 ();
		}

		/// <summary>
		/// Free respawn from a rewarded video. Setting respawnClicked stops the repair timer and
		/// blocks the fail screen, and the car returns to the last saved pose with physics back on.
		/// </summary>
		public void respawnAtHitPosition12 ()
		{
				invokeTimer = 0;
				respawnClicked = true;
				// A camera switch count of 4 re-enables the free camera.
				if (rccCamera.GetComponent<RCC_Camera> ().cameraSwitchCount == 4) {
						ActivateFreeCam ();
				}
				gameFailed = false;
				respawnImage.fillAmount = 1;
				startTimer = true;
				rccCamera.SetActive (true);
				frameCounter = 0;
				failCamera.GetComponent<Camera> ().enabled = false;
				showControls ();
				car.GetComponent<RCC_CarControllerV3> ().repairNow = true;
				car.GetComponent<Rigidbody> ().isKinematic = false;
				car.transform.position = oldPosition;
				car.transform.rotation = oldrotation;
				hit = false;
				Controls [21].SetActive (false);
		}

		public void respawnAtHitPosition ()
		{
				// Paid respawn: it charges coinsToRepair only if the balance stays at 0 or more,
				// and does nothing otherwise; apart from the charge, its steps match
				// respawnAtHitPosition12.
				if (PlayerPrefs.GetInt (MyPlayerPrefs.coins) - coinsToRepair >= 0) {
						invokeTimer = 0;
						respawnClicked = true;
						if (rccCamera.GetComponent<RCC_Camera> ().cameraSwitchCount == 4) {
								ActivateFreeCam ();
						}
						gameFailed = false;
						PlayerPrefs.SetInt (MyPlayerPrefs.coins, PlayerPrefs.GetInt (MyPlayerPrefs.coins) - coinsToRepair);
						respawnImage.fillAmount = 1;
						startTimer = true;
						rccCamera.SetActive (true);
						frameCounter = 0;
						failCamera.GetComponent<Camera> ().enabled = false;
						showControls ();
						car.GetComponent<RCC_CarControllerV3> ().repairNow = true;
						car.GetComponent<Rigidbody> ().isKinematic = false;
						car.transform.position = oldPosition;
						car.transform.rotation = oldrotation;
						hit = false;
						Controls [21].SetActive (false);
				}
		}

		public void levelFailHandler ()
		{
				// Once a respawn has been chosen, the fail screen and its ad are skipped.
				if (!respawnClicked) {
						Controls [21].SetActive (false);
						hideControls ();
						levelFailDialogue.SetActive (true);
						levelFailSound.Play ();
						cameraRotationHandler1.shouldRotate = false;
						showAds ();
				}
		}

		/// <summary>
		/// Under the level's child 2, the first call moves child 0 onto the pose of child 2's first
		/// child and swaps which of children 1 and 2 is active. The next call completes the level,
		/// unless respawnCheckerThirdTime is false (levels above 44), in which case it moves child
		/// 0 to the third spot first. That means two calls for most levels and three for the later
		/// ones.
		/// </summary>
		public void respwanParkingPosition ()
		{
				if (!respawnChecker) {
						respawnChecker = true;
						practiceLevels [current_level].transform.GetChild (2).GetChild (0).transform.position = new Vector3 (practiceLevels [current_level].transform.GetChild (2).GetChild (2).GetChild (0).transform.position.x, practiceLevels [current_level].transform.GetChild (2).GetChild (2).GetChild (0).transform.position.y, practiceLevels [current_level].transform.GetChild (2).GetChild (2).GetChild (0).transform.position.z);
						practiceLevels [current_level].transform.GetChild (2).GetChild (1).gameObject.SetActive (false);
						practiceLevels [current_level].transform.GetChild (2).GetChild (2).gameObject.SetActive (true);
						practiceLevels [current_level].transform.GetChild (2).GetChild (0).transform.rotation = practiceLevels [current_level].transform.GetChild (2).GetChild (2).GetChild (0).transform.rotation;
						car.GetComponent<Rigidbody> ().isKinematic = false;
				} else if (!respawnCheckerThirdTime) {
						respawnChecker = false;
						respwanParkingPositionThirdTime ();
				} else {
						respawnChecker = false;
						levelCompleteHandler ();
				}
		}

		public void respwanParkingPositionThirdTime ()
		{
				if (!respawnChecker) {
						respawnChecker = true;
						// Setting this true makes the following respwanParkingPosition call
						// complete the level.
						respawnCheckerThirdTime = true;
						practiceLevels [current_level].transform.GetChild (2).GetChild (0).transform.position = new Vector3 (practiceLevels [current_level].transform.GetChild (2).GetChild (3).GetChild (0).transform.position.x, practiceLevels [current_level].transform.GetChild (2).GetChild (3).GetChild (0).transform.position.y, practiceLevels [current_level].transform.GetChild (2).GetChild (3).GetChild (0).transform.position.z);
						practiceLevels [current_level].transform.GetChild (2).GetChild (2).gameObject.SetActive (false);
						practiceLevels [current_level].transform.GetChild (2).GetChild (3).gameObject.SetActive (true);
						practiceLevels [current_level].transform.GetChild (2).GetChild (0).transform.rotation = practiceLevels [current_level].transform.GetChild (2).GetChild (3).GetChild (0).transform.rotation;
						car.GetComponent<Rigidbody> ().isKinematic = false;
				}
		}


	public void showObjectiveDialogue(){
		gpSound.Play ();
		// Sets the objective text; the timer starts only when the player presses OK.
		txt.GetComponent<Text> ().text = "Park the Tuk Tuk in the free slot carefully";
		ObjectiveDialogue.SetActive (true);
	}

	public void showTutorialDialogue(){
		gpSound.Play ();
		txt2.GetComponent<Text>().text="Play this tutorial or skip it to get started playing right now";
		tutorailDialogue.SetActive (true);
	}

	public void skipButtonClicked(){
		Time.timeScale = 1;
		ButtonClickSound.Play ();
		// Makes sure at least 4 levels are unlocked, then jumps straight to level 4.
		if(PlayerPrefs.GetInt(MyPlayerPrefs.levelsUnlocked)<=4){
			PlayerPrefs.SetInt(MyPlayerPrefs.levelsUnlocked,4);	
		}
		MyGameConstants.currentLevel=4;
		Application.LoadLevel("GamePlay");
	}


	public void playButtonClicked (){
		ButtonClickSound.Play ();
		tutorailDialogue.SetActive (false);
		startTimer = true;
		showControls();
		Time.timeScale=1;
	}

	public void okButtonClicked (){
		ButtonClickSound.Play ();
		ObjectiveDialogue.SetActive (false);
			startTimer = true;

		showControls();
		Time.timeScale=1;
	}

	public void pauseButtonClicked (){
		ButtonClickSound.Play ();
		hideControls ();

		PauseDialogue.SetActive (true);
		// A near-zero time scale rather than 0. WaitForSeconds and Invoke run on scaled time, so
		// they crawl: 0.00001 seconds of game time takes about one real second.
		Time.timeScale=0.00001f;
	}

	public void resumeButtonClicked (){
		ButtonClickSound.Play ();
		PauseDialogue.SetActive (false);
		afterResumeSheet.SetActive (true);
		StartCoroutine (afterResume ());
	}

	IEnumerator afterResume ()
	{
		// The time scale is still 0.00001 here, so each 0.00001-second wait lasts about a real
		// second, and the three countdown texts show roughly one second each before play resumes.
		for (int i = 0; i < 3; i++) {
			afterpausetext [i].GetComponent<Text> ().enabled = true;
			yield return new WaitForSeconds (0.00001f);
			afterpausetext [i].GetComponent<Text> ().enabled = false;
		}
		afterResumeSheet.SetActive (false);
		showControls ();
		Time.timeScale=1;
	}

	public void restartButtonClicked (){
		Time.timeScale=1;
		ButtonClickSound.Play ();
		Application.LoadLevel ("GamePlay");
	}

	public void homeButtonClicked (){
		ButtonClickSound.Play ();
		Time.timeScale=1;
		Application.LoadLevel ("MainMenu");
		showAds();
	}

	public void nextButtonClicked (){
		ButtonClickSound.Play ();
		levelCompleteDialogue.SetActive (false);
		showControls ();
		car.GetComponent<Rigidbody> ().isKinematic = false;
		// After the last level (index 29 of total_levels) the game goes back to the main menu;
		// otherwise it stores the next level and reloads the gameplay scene, whose Start reads it.
		if (current_level == total_levels - 1) {
			car.GetComponent<Rigidbody> ().isKinematic = true;
			Application.LoadLevel ("MainMenu");
		} else {
			MyGameConstants.currentLevel = current_level + 1;
			Application.LoadLevel ("GamePlay");
		}
	}
	}
