/*
 * Runs a level-selection screen that shows three of 55 level cards at a time and marks which of
 * them are open. Start plays the screen's audio, lays out the first triple through setCards and
 * then calls unlockLevels, which reads the values setCards has just written. setCards and
 * setCardsOnRightRotation step the shared leftValue, middleValue and rightValue by three in
 * opposite directions, wrapping within 1 to 55. They then move the matching children of levelCards
 * onto anchor children 5, 6 and 7 of parentCard. unlockLevels and unlockLevelsOnRight compare
 * those values with the integer stored in PlayerPrefs under MyPlayerPrefs.levelsUnlocked and
 * switch Image components on the first three children of parentCard.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class CardsSetter : MonoBehaviour {

	/// <summary>
	/// One-based level numbers of the cards shown in the left, right and middle slots; each is used
	/// as the child index value - 1, so each must stay within 1 to 55, and levelCards needs at
	/// least 55 children.
	/// </summary>
	public int leftValue;
	public int rightValue;
	public int middleValue;
	/// <summary>
	/// Container whose children, indexed from zero, are the level cards; the layout methods
	/// deactivate the previous three and activate the three named by the value fields.
	/// </summary>
	public GameObject levelCards;
	/// <summary>
	/// Children 0 to 2 each hold two Image children, child 0 also carrying a CardProperty; children
	/// 5, 6 and 7 are position anchors for the left, right and middle slots.
	/// </summary>
	public GameObject parentCard;
	/// <summary>
	/// Set in Start so the next layout call places the start triple instead of stepping; that call
	/// clears it.
	/// </summary>
	bool firstTime;
	/// <summary>
	/// Set once any shown level passes the unlock test and never cleared here; later calls that
	/// find nothing open use it to show both images on all three cards.
	/// </summary>
	bool unlocked = false;
	/// <summary>
	/// True only between Start and the first unlockLevels or unlockLevelsOnRight call, which takes
	/// the start-up branch and clears it.
	/// </summary>
	bool unlockAtStart = false;
	public AudioSource buttonSound;
	public AudioSource selectionScreenSound;
	// Use this for initialization
	void Start () {
		selectionScreenSound.Play ();
		// Order matters: the flags are set before the calls that read them, and setCards must run
		// before unlockLevels so the unlock test sees 55, 1 and 2 rather than the Inspector
		// values.
		unlockAtStart = true;
		firstTime=true;
		setCards ();
		unlockLevels ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void playButtonSound()
	{
		buttonSound.Play ();
	}

	/// <summary>
	/// Decides, for the three cards under parentCard, whether the second Image is hidden. A card's
	/// slot comes from the first of leftCard, rightCard and middleCard set on its CardProperty; its
	/// level counts as open when value - 1 is at most the stored integer. Example: with left 55,
	/// middle 1, right 2 and a stored 0, only the middle test passes (0 &lt;= 0), so the middle
	/// card hides its second image while the other two show both.
	/// </summary>
	public void unlockLevels()
	{
		// The start-up branch differs from the later one only in having no fallback when nothing
		// is open, so the images then keep their scene state.
		if (unlockAtStart == true) 
		{
			unlockAtStart = false;
			// Outer test: at least one of the three levels is open; a missing PlayerPrefs key
			// reads as 0, which opens only level 1.
			if (leftValue - 1 <= PlayerPrefs.GetInt (MyPlayerPrefs.levelsUnlocked) || rightValue - 1 <= PlayerPrefs.GetInt (MyPlayerPrefs.levelsUnlocked) || middleValue - 1 <= PlayerPrefs.GetInt (MyPlayerPrefs.levelsUnlocked)) 
			{
				unlocked = true;
				// Fixed at three, so parentCard must have children 0 to 2, each with at least two
				// children.
				for (int i = 0; i < 3; i++) 
				{
					// An open card enables its first Image and disables the second.
					if (parentCard.transform.GetChild (i).GetChild (0).GetComponent<CardProperty> ().leftCard == true && leftValue - 1 <= PlayerPrefs.GetInt (MyPlayerPrefs.levelsUnlocked)) {
						parentCard.transform.GetChild (i).GetChild (0).GetComponent<Image> ().enabled = true;
						parentCard.transform.GetChild (i).GetChild (1).GetComponent<Image> ().enabled = false;
					} else if (parentCard.transform.GetChild (i).GetChild (0).GetComponent<CardProperty> ().rightCard == true && rightValue - 1 <= PlayerPrefs.GetInt (MyPlayerPrefs.levelsUnlocked)) {
						parentCard.transform.GetChild (i).GetChild (0).GetComponent<Image> ().enabled = true;
						parentCard.transform.GetChild (i).GetChild (1).GetComponent<Image> ().enabled = false;
					} else if (parentCard.transform.GetChild (i).GetChild (0).GetComponent<CardProperty> ().middleCard == true && middleValue - 1 <= PlayerPrefs.GetInt (MyPlayerPrefs.levelsUnlocked)) {
						parentCard.transform.GetChild (i).GetChild (0).GetComponent<Image> ().enabled = true;
						parentCard.transform.GetChild (i).GetChild (1).GetComponent<Image> ().enabled = false;
					}
					else {
						// Level not open, or no slot flag set on the card: both images are shown.
						parentCard.transform.GetChild (i).GetChild (1).GetComponent<Image> ().enabled = true;
						parentCard.transform.GetChild (i).GetChild (0).GetComponent<Image> ().enabled = true;
					}
				}
			}
		}
		else
		{
			// Later calls: same outer test and per-card pass as the start-up branch.
			if (leftValue - 1 <= PlayerPrefs.GetInt (MyPlayerPrefs.levelsUnlocked) || rightValue - 1 <= PlayerPrefs.GetInt (MyPlayerPrefs.levelsUnlocked) || middleValue - 1 <= PlayerPrefs.GetInt (MyPlayerPrefs.levelsUnlocked)) 
			{
				unlocked = true;
				for (int i = 0; i < 3; i++) 
				{
					
					if (parentCard.transform.GetChild (i).GetChild (0).GetComponent<CardProperty> ().leftCard == true && leftValue - 1 <= PlayerPrefs.GetInt (MyPlayerPrefs.levelsUnlocked)) {
						parentCard.transform.GetChild (i).GetChild (0).GetComponent<Image> ().enabled = true;
						parentCard.transform.GetChild (i).GetChild (1).GetComponent<Image> ().enabled = false;
					} else if (parentCard.transform.GetChild (i).GetChild (0).GetComponent<CardProperty> ().rightCard == true && rightValue - 1 <= PlayerPrefs.GetInt (MyPlayerPrefs.levelsUnlocked)) {
						parentCard.transform.GetChild (i).GetChild (0).GetComponent<Image> ().enabled = true;
						parentCard.transform.GetChild (i).GetChild (1).GetComponent<Image> ().enabled = false;
					} else if (parentCard.transform.GetChild (i).GetChild (0).GetComponent<CardProperty> ().middleCard == true && middleValue - 1 <= PlayerPrefs.GetInt (MyPlayerPrefs.levelsUnlocked)) {
						parentCard.transform.GetChild (i).GetChild (0).GetComponent<Image> ().enabled = true;
						parentCard.transform.GetChild (i).GetChild (1).GetComponent<Image> ().enabled = false;
					}
					else {
						parentCard.transform.GetChild (i).GetChild (1).GetComponent<Image> ().enabled = true;
						parentCard.transform.GetChild (i).GetChild (0).GetComponent<Image> ().enabled = true;
					}
				}
			}
			else if(unlocked == true)
			{
				// Nothing shown is open but an earlier call had found an open level, so all three
				// cards go back to showing both images.
				for (int i = 0; i < 3; i++) {
					parentCard.transform.GetChild (i).GetChild (1).GetComponent<Image> ().enabled = true;
					parentCard.transform.GetChild (i).GetChild (0).GetComponent<Image> ().enabled = true;
				}
			}
		}
	}

	/// <summary>
	/// Runs exactly the same steps as unlockLevels, including its use of unlockAtStart and
	/// unlocked, so the two give the same result for the same state.
	/// </summary>
	public void unlockLevelsOnRight()
	{
		if (unlockAtStart == true) 
		{
			unlockAtStart = false;
			if (leftValue - 1 <= PlayerPrefs.GetInt (MyPlayerPrefs.levelsUnlocked) || rightValue - 1 <= PlayerPrefs.GetInt (MyPlayerPrefs.levelsUnlocked) || middleValue - 1 <= PlayerPrefs.GetInt (MyPlayerPrefs.levelsUnlocked)) 
			{
				unlocked = true;
				for (int i = 0; i < 3; i++) 
				{
					if (parentCard.transform.GetChild (i).GetChild (0).GetComponent<CardProperty> ().leftCard == true && leftValue - 1 <= PlayerPrefs.GetInt (MyPlayerPrefs.levelsUnlocked)) {
						parentCard.transform.GetChild (i).GetChild (0).GetComponent<Image> ().enabled = true;
						parentCard.transform.GetChild (i).GetChild (1).GetComponent<Image> ().enabled = false;
					} else if (parentCard.transform.GetChild (i).GetChild (0).GetComponent<CardProperty> ().rightCard == true && rightValue - 1 <= PlayerPrefs.GetInt (MyPlayerPrefs.levelsUnlocked)) {
						parentCard.transform.GetChild (i).GetChild (0).GetComponent<Image> ().enabled = true;
						parentCard.transform.GetChild (i).GetChild (1).GetComponent<Image> ().enabled = false;
					} else if (parentCard.transform.GetChild (i).GetChild (0).GetComponent<CardProperty> ().middleCard == true && middleValue - 1 <= PlayerPrefs.GetInt (MyPlayerPrefs.levelsUnlocked)) {
						parentCard.transform.GetChild (i).GetChild (0).GetComponent<Image> ().enabled = true;
						parentCard.transform.GetChild (i).GetChild (1).GetComponent<Image> ().enabled = false;
					}
					else {
						parentCard.transform.GetChild (i).GetChild (1).GetComponent<Image> ().enabled = true;
						parentCard.transform.GetChild (i).GetChild (0).GetComponent<Image> ().enabled = true;
					}
				}
			}
		}
		else
		{
			if (leftValue - 1 <= PlayerPrefs.GetInt (MyPlayerPrefs.levelsUnlocked) || rightValue - 1 <= PlayerPrefs.GetInt (MyPlayerPrefs.levelsUnlocked) || middleValue - 1 <= PlayerPrefs.GetInt (MyPlayerPrefs.levelsUnlocked)) 
			{
				unlocked = true;
				for (int i = 0; i < 3; i++) 
				{
					
					if (parentCard.transform.GetChild (i).GetChild (0).GetComponent<CardProperty> ().leftCard == true && leftValue - 1 <= PlayerPrefs.GetInt (MyPlayerPrefs.levelsUnlocked)) {
						parentCard.transform.GetChild (i).GetChild (0).GetComponent<Image> ().enabled = true;
						parentCard.transform.GetChild (i).GetChild (1).GetComponent<Image> ().enabled = false;
					} else if (parentCard.transform.GetChild (i).GetChild (0).GetComponent<CardProperty> ().rightCard == true && rightValue - 1 <= PlayerPrefs.GetInt (MyPlayerPrefs.levelsUnlocked)) {
						parentCard.transform.GetChild (i).GetChild (0).GetComponent<Image> ().enabled = true;
						parentCard.transform.GetChild (i).GetChild (1).GetComponent<Image> ().enabled = false;
					} else if (parentCard.transform.GetChild (i).GetChild (0).GetComponent<CardProperty> ().middleCard == true && middleValue - 1 <= PlayerPrefs.GetInt (MyPlayerPrefs.levelsUnlocked)) {
						parentCard.transform.GetChild (i).GetChild (0).GetComponent<Image> ().enabled = true;
						parentCard.transform.GetChild (i).GetChild (1).GetComponent<Image> ().enabled = false;
					}
					else {
						parentCard.transform.GetChild (i).GetChild (1).GetComponent<Image> ().enabled = true;
						parentCard.transform.GetChild (i).GetChild (0).GetComponent<Image> ().enabled = true;
					}
				}
			}
			else if(unlocked == true)
			{
				for (int i = 0; i < 3; i++) {
					parentCard.transform.GetChild (i).GetChild (1).GetComponent<Image> ().enabled = true;
					parentCard.transform.GetChild (i).GetChild (0).GetComponent<Image> ().enabled = true;
				}
			}
		}
	}

	/// <summary>
	/// Steps the shown triple back by three levels, wrapping within 1 to 55, or on the first call
	/// places the start triple. Each value v moves to ((v - 4) mod 55) + 1; the nine special
	/// branches spell out the wrap for values 1 to 3. From 55, 1, 2 the sequence runs 52, 53, 54,
	/// then down by threes to 1, 2, 3, then 53, 54, 55, and after three laps returns to 55, 1, 2.
	/// </summary>
	public void setCards()
	{		
		// First call since Start ignores the current values.
		if (firstTime == true)
		{
			firstTime=false;
			// Start triple: level 1 in the middle, level 2 on the right and level 55 on the left
			// as its wrapped neighbour.
			leftValue=55;
			rightValue=2;
			middleValue=1;
			// Each card copies the local position of its slot anchor: child 7 for middle, 6 for
			// right, 5 for left.
			levelCards.transform.GetChild (middleValue-1).GetComponent<RectTransform>().transform.localPosition = new Vector3 (parentCard.transform.GetChild (7).GetComponent<RectTransform>().transform.localPosition.x, parentCard.transform.GetChild (7).GetComponent<RectTransform>().transform.localPosition.y, parentCard.transform.GetChild (7).GetComponent<RectTransform>().transform.localPosition.z);
			levelCards.transform.GetChild (rightValue-1).GetComponent<RectTransform>().transform.localPosition = new Vector3(parentCard.transform.GetChild (6).GetComponent<RectTransform>().transform.localPosition.x, parentCard.transform.GetChild (6).GetComponent<RectTransform>().transform.localPosition.y, parentCard.transform.GetChild (6).GetComponent<RectTransform>().transform.localPosition.z);
			levelCards.transform.GetChild (leftValue-1).GetComponent<RectTransform>().transform.localPosition = new Vector3(parentCard.transform.GetChild (5).GetComponent<RectTransform>().transform.localPosition.x, parentCard.transform.GetChild (5).GetComponent<RectTransform>().transform.localPosition.y, parentCard.transform.GetChild (5).GetComponent<RectTransform>().transform.localPosition.z);
			
			levelCards.transform.GetChild (middleValue-1).gameObject.SetActive(true);
			levelCards.transform.GetChild (rightValue-1).gameObject.SetActive(true);
			levelCards.transform.GetChild (leftValue-1).gameObject.SetActive(true);
		}
		else
		{					
			// Hides the outgoing three before the values change, since afterwards their indices
			// are lost.
			levelCards.transform.GetChild (middleValue-1).gameObject.SetActive(false);
			levelCards.transform.GetChild (rightValue-1).gameObject.SetActive(false);
			levelCards.transform.GetChild (leftValue-1).gameObject.SetActive(false);
			
			// Checks run middle, right, left for each of 1, 2 and 3; while the three stay
			// consecutive modulo 55, the first match names the card that wraps. Example: 55, 1, 2
			// hits middle == 1 and becomes 52, 53, 54.
			if(middleValue==1)
			{
				middleValue=53;
				leftValue-=3;
				rightValue=54;
			}
			else if(rightValue == 1)
			{
				rightValue = 53;
				middleValue -= 3;
				leftValue -= 3;
			}
			else if(leftValue == 1)
			{
				// From 1, 2, 3 the left card wraps to 53 and the others follow as 54 and 55.
				leftValue = 53;
				rightValue = 55;
				middleValue = 54;
			}
			else if(middleValue==2)
			{
				middleValue=54;
				leftValue-=3;
				rightValue-=3;
			}
			else if(rightValue == 2)
			{
				rightValue = 54;
				middleValue -= 3;
				leftValue -= 3;
			}
			else if(leftValue == 2)
			{
				// From 2, 3, 4 this gives 54, 55, 1: left and middle wrap, right steps down to 1.
				leftValue = 54;
				rightValue -= 3;
				middleValue = 55;
			}
			else if(middleValue==3)
			{
				middleValue=55;
				leftValue=54;
				rightValue-=3;
			}
			else if(rightValue == 3)
			{
				rightValue = 55;
				middleValue -= 3;
				leftValue -= 3;
			}
			else if(leftValue == 3)
			{
				// From 3, 4, 5 this returns to the start triple 55, 1, 2.
				leftValue = 55;
				rightValue -= 3;
				middleValue -= 3;
			}
			else
			{
				// No value is 1 to 3, so all three step down without wrapping, for example 52, 53,
				// 54 to 49, 50, 51.
				rightValue -= 3;
				middleValue -= 3;
				leftValue -= 3;
			}
			
			// The new triple is placed on the anchors and activated, as in the first-call branch.
			levelCards.transform.GetChild (middleValue-1).GetComponent<RectTransform>().transform.localPosition = new Vector3 (parentCard.transform.GetChild (7).GetComponent<RectTransform>().transform.localPosition.x, parentCard.transform.GetChild (7).GetComponent<RectTransform>().transform.localPosition.y, parentCard.transform.GetChild (7).GetComponent<RectTransform>().transform.localPosition.z);
			levelCards.transform.GetChild (rightValue-1).GetComponent<RectTransform>().transform.localPosition = new Vector3(parentCard.transform.GetChild (6).GetComponent<RectTransform>().transform.localPosition.x, parentCard.transform.GetChild (6).GetComponent<RectTransform>().transform.localPosition.y, parentCard.transform.GetChild (6).GetComponent<RectTransform>().transform.localPosition.z);
			levelCards.transform.GetChild (leftValue-1).GetComponent<RectTransform>().transform.localPosition = new Vector3(parentCard.transform.GetChild (5).GetComponent<RectTransform>().transform.localPosition.x, parentCard.transform.GetChild (5).GetComponent<RectTransform>().transform.localPosition.y, parentCard.transform.GetChild (5).GetComponent<RectTransform>().transform.localPosition.z);
			
			levelCards.transform.GetChild (middleValue-1).gameObject.SetActive(true);
			levelCards.transform.GetChild (rightValue-1).gameObject.SetActive(true);
			levelCards.transform.GetChild (leftValue-1).gameObject.SetActive(true);
		}
	}
	/// <summary>
	/// Stops the selection audio before loading the MainMenu scene by name; LoadLevel finds it only
	/// if that scene is in the build settings.
	/// </summary>
	public void backButtonHandler()
	{
		selectionScreenSound.Stop ();
		Application.LoadLevel("MainMenu");
	}
	
	
	/// <summary>
	/// Mirror of setCards: the same first-call start triple, then each value v moves up three to
	/// ((v + 2) mod 55) + 1, wrapping past 55. From 55, 1, 2 it gives 3, 4, 5, and from 53, 54, 55
	/// it gives 1, 2, 3.
	/// </summary>
	public void setCardsOnRightRotation()
	{
		// Shares firstTime with setCards; Start's own setCards call clears it, so this branch runs
		// only if this method is called before Start.
		if (firstTime == true)
		{
			firstTime=false;
			leftValue=55;
			rightValue=2;
			middleValue=1;
			levelCards.transform.GetChild (middleValue-1).GetComponent<RectTransform>().transform.localPosition = new Vector3 (parentCard.transform.GetChild (7).GetComponent<RectTransform>().transform.localPosition.x, parentCard.transform.GetChild (7).GetComponent<RectTransform>().transform.localPosition.y, parentCard.transform.GetChild (7).GetComponent<RectTransform>().transform.localPosition.z);
			levelCards.transform.GetChild (rightValue-1).GetComponent<RectTransform>().transform.localPosition = new Vector3(parentCard.transform.GetChild (6).GetComponent<RectTransform>().transform.localPosition.x, parentCard.transform.GetChild (6).GetComponent<RectTransform>().transform.localPosition.y, parentCard.transform.GetChild (6).GetComponent<RectTransform>().transform.localPosition.z);
			levelCards.transform.GetChild (leftValue-1).GetComponent<RectTransform>().transform.localPosition = new Vector3(parentCard.transform.GetChild (5).GetComponent<RectTransform>().transform.localPosition.x, parentCard.transform.GetChild (5).GetComponent<RectTransform>().transform.localPosition.y, parentCard.transform.GetChild (5).GetComponent<RectTransform>().transform.localPosition.z);
			
			levelCards.transform.GetChild (middleValue-1).gameObject.SetActive(true);
			levelCards.transform.GetChild (rightValue-1).gameObject.SetActive(true);
			levelCards.transform.GetChild (leftValue-1).gameObject.SetActive(true);
		}
		else
		{					
			levelCards.transform.GetChild (middleValue-1).gameObject.SetActive(false);
			levelCards.transform.GetChild (rightValue-1).gameObject.SetActive(false);
			levelCards.transform.GetChild (leftValue-1).gameObject.SetActive(false);
			
			// Wrap cases for values 53 to 55, checked middle, right, left; example: 54, 55, 1 hits
			// middle == 55 and becomes 2, 3, 4.
			if(middleValue==55)
			{
				middleValue=3;
				leftValue=2;
				rightValue+=3;
			}
			else if(rightValue == 55)
			{
				// From 53, 54, 55 this gives 1, 2, 3.
				rightValue = 3;
				middleValue = 2;
				leftValue = 1;
			}
			else if(leftValue==55)
			{
				// From 55, 1, 2 this gives 3, 4, 5.
				leftValue=3;
				rightValue+=3;
				middleValue+=3;
			}
			else if(middleValue==54)
			{
				middleValue=2;
				leftValue=1;
				rightValue=3;
			}
			else if(rightValue == 54)
			{
				rightValue = 2;
				middleValue = 1;
				leftValue += 3;
			}
			else if(leftValue == 54)
			{
				leftValue = 2;
				rightValue += 3;
				middleValue = 3;
			}
			else if(middleValue==53)
			{
				middleValue=1;
				leftValue+=3;
				rightValue=2;
			}
			else if(rightValue == 53)
			{
				rightValue = 1;
				middleValue += 3;
				leftValue += 3;
			}
			else if(leftValue == 53)
			{
				leftValue = 1;
				rightValue = 2;
				middleValue = 3;
			}
			else
			{
				// No value is 53 to 55, so all three step up by three without wrapping.
				rightValue += 3;
				middleValue += 3;
				leftValue += 3;
			}
			
			// Places and activates the new triple on anchors 7, 6 and 5, as setCards does.
			levelCards.transform.GetChild (middleValue-1).GetComponent<RectTransform>().transform.localPosition = new Vector3 (parentCard.transform.GetChild (7).GetComponent<RectTransform>().transform.localPosition.x, parentCard.transform.GetChild (7).GetComponent<RectTransform>().transform.localPosition.y, parentCard.transform.GetChild (7).GetComponent<RectTransform>().transform.localPosition.z);
			levelCards.transform.GetChild (rightValue-1).GetComponent<RectTransform>().transform.localPosition = new Vector3(parentCard.transform.GetChild (6).GetComponent<RectTransform>().transform.localPosition.x, parentCard.transform.GetChild (6).GetComponent<RectTransform>().transform.localPosition.y, parentCard.transform.GetChild (6).GetComponent<RectTransform>().transform.localPosition.z);
			levelCards.transform.GetChild (leftValue-1).GetComponent<RectTransform>().transform.localPosition = new Vector3(parentCard.transform.GetChild (5).GetComponent<RectTransform>().transform.localPosition.x, parentCard.transform.GetChild (5).GetComponent<RectTransform>().transform.localPosition.y, parentCard.transform.GetChild (5).GetComponent<RectTransform>().transform.localPosition.z);
			
			levelCards.transform.GetChild (middleValue-1).gameObject.SetActive(true);
			levelCards.transform.GetChild (rightValue-1).gameObject.SetActive(true);
			levelCards.transform.GetChild (leftValue-1).gameObject.SetActive(true);
		}
	}
}
