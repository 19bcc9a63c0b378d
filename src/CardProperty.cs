/*
 * Flags marking a card's slot; CardsSetter reads left, right and middle.
 */
using UnityEngine;

public class CardProperty : MonoBehaviour {

	public bool rightCard=false;
	public bool leftCard=false;
	public bool middleCard=false;
	public bool spareRightCard=false;
	public bool spareLeftCard=false;
}
