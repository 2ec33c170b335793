/*
 * Turns a tile's child sprite name into at most one true flag among seven effect kinds. All flags
 * are cleared first in Start, so running it again never leaves two set. The random sprite picks
 * one of the same seven flags with equal odds.
 */
using UnityEngine;
using UnityEngine.UI;

public class BAF : MonoBehaviour {

	public  bool Pois = false;
	public  bool Cup = false;
	public  bool Meat = false;
	public  bool Grass = false;
	public  bool Haney = false;
	public  bool Mashroom = false;
	public  bool Tree = false;
	
	
	// Use this for initialization
	public  void Start () {
		Pois = false;
		Cup = false;
		Grass = false;
		Haney = false;
		Mashroom = false;
		Meat = false;
		Tree = false;
		string sprite = transform.FindChild ("Image").GetComponent<Image> ().sprite.name;
		if (sprite != null) {
			switch (sprite) {
			case "BafBad":
				Pois = true;
				break;
			case "BafCup":
				Cup = true;
				break;
			case "BafGrass":
				Grass = true;
				break;
			case "BafHaney":
				Haney = true;
				break;
			case "BafMashroom":
				Mashroom = true;
				break;
			case "BafMeat":
				Meat = true;
				break;
			case "BafTree":
				Tree = true;
				break;
			case "BafRandonPousin":
				// Range(0,7) yields 0 to 6, one value per case, so every roll sets exactly one
				// flag.
				switch(Random.Range(0,7)){
				case 0:
					Pois = true;
					break;
				case 1:
					Cup = true;
					break;
				case 2:
					Grass = true;
					break;
				case 3:
					Haney = true;
					break;
				case 4:
					Mashroom = true;
					break;
				case 5:
					Meat = true;
					break;
				case 6:
					Tree = true;
					break;
				}

				break;
			}
		}
	}
	
	public void Pousion () {
		
	}
}
