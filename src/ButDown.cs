/*
 * Fills the shared info panel for one map tile and decides whether the step button can move there.
 * Start caches the panel widgets by path, and Info relies on them. Info shows the stat widgets of
 * whichever of ArmorSkill, SwordSkill or MonsterPower is enabled, and pushes this tile's sprite
 * and Gold into ButMove's static fields. It then searches StarGenWorld.map around
 * StarGenWorld.MapX, MapY for a cell with this object's name. A match sets ButMove.x and y as the
 * target, and no match moves the step button to (50, 50).
 */
using UnityEngine;

using UnityEngine.UI;

public class ButDown : MonoBehaviour {

	public Image img;
	public GameObject step;
	public GameObject Armor;
	public GameObject Sword;
	public GameObject Strenght;
	public GameObject Spirit;
	public GameObject Hp;
	public Text text;
	public string txt;
	public string Gold;

	bool found = false;


	// Use this for initialization
	void Start () {
		
		img = GameObject.Find ("Canvas/DowPanel/Image").GetComponent<Image>();
		step = GameObject.Find ("Canvas/DowPanel/Button");
		text = GameObject.Find("Canvas/DowPanel/Text").GetComponent<Text>();
		Hp =GameObject.Find("Canvas/DowPanel/Life");
		Armor =GameObject.Find("Canvas/DowPanel/Armor");
		Sword =GameObject.Find("Canvas/DowPanel/Attack");
		Spirit = GameObject.Find("Canvas/DowPanel/Spirit");
		Strenght = GameObject.Find("Canvas/DowPanel/Streanght");
		// A level-up room disables every content component, so Info shows none of the stat widgets
		// for it, only the text.
		if (transform.FindChild ("Image").GetComponent<Image> ().sprite.name == "RoomUp"){
			GetComponent<ArmorSkill> ().enabled = false;
			GetComponent<SwordSkill> ().enabled = false;
			GetComponent<MonsterPower> ().enabled = false;
			GetComponent<Rengen> ().enabled = false;
			GetComponent<BAF> ().enabled = false;
			GetComponent<eventdoor> ().enabled = false;
			txt= "Level Up";
			
		}

	}
	
	// Update is called once per frame
	void Update () {
				
	}
	public void Info(){
		if (transform.FindChild ("Image").GetComponent<Image> ().sprite.name == "Player")
			txt = "It's you";
		// All five stat widgets are hidden first, so each call shows only those of the one branch
		// taken. If none of the three components is enabled, no stat widget is shown.
		Armor.SetActive (false);
		Sword.SetActive (false);
		Strenght.SetActive (false);
		Spirit.SetActive (false);
		Hp.SetActive (false);
		if (GetComponent<ArmorSkill> ().enabled) {
            Armor.SetActive(true);
            Strenght.SetActive(true);
            Spirit.SetActive(true);
			Armor.transform.Find("Text").GetComponent<Text> ().text = GetComponent<ArmorSkill> ().Armor;
			Strenght.transform.Find("Text").GetComponent<Text> ().text = GetComponent<ArmorSkill> ().Strenght;
			Spirit.transform.Find("Text").GetComponent<Text> ().text = GetComponent<ArmorSkill> ().Spirit;

		}
		else if (GetComponent<SwordSkill> ().enabled) {
            Sword.SetActive(true);
            Strenght.SetActive(true);
            Spirit.SetActive(true);
			Sword.transform.Find("Text").GetComponent<Text> ().text = GetComponent<SwordSkill> ().Sword;
			Strenght.transform.Find("Text").GetComponent<Text> ().text = GetComponent<SwordSkill> ().Strenght;
			Spirit.transform.Find("Text").GetComponent<Text> ().text = GetComponent<SwordSkill> ().Spirit;
		}
		else if (GetComponent<MonsterPower> ().enabled) {
            Sword.SetActive(true);
            Hp.SetActive(true);
			Hp.transform.Find("Text").GetComponent<Text> ().text = GetComponent<MonsterPower> ().Hp;
			Sword.transform.Find("Text").GetComponent<Text> ().text = GetComponent<MonsterPower> ().Attack;
		} 
	
		text.text = txt;
		// found is cleared on each call, because the searches below stop at their first match and
		// rely on it starting false.
		found = false;
		ButMove.but = transform.FindChild ("Image").GetComponent<Image> ();
		ButMove.Gold = Gold;
		img.sprite = transform.FindChild ("Image").GetComponent<Image> ().sprite;
		// The step button comes back to its place in the panel; the checks below hide it again
		// when no tile matches.
		step.transform.position = step.transform.parent.position;
		// Cells are matched by GameObject name, so if two candidate cells share this name, the
		// first in check order wins.
		if(ButMove.jump){
			// Jump looks two tiles away in the four straight directions; x runs 0..14 and y 0..7.
			if (StarGenWorld.MapX - 2 >= 0) {
				if (StarGenWorld.map [StarGenWorld.MapX - 2, StarGenWorld.MapY].name == name) {
					ButMove.x = StarGenWorld.MapX - 2;
					ButMove.y = StarGenWorld.MapY;
					found = true;
				}
			}
			// Example: with MapX 13, cell 11 is tested on the left, while 13 + 2 = 15 fails the
			// bound, so this check is skipped.
			if (!found && StarGenWorld.MapX + 2 < 15) {
				if (StarGenWorld.map [StarGenWorld.MapX + 2, StarGenWorld.MapY].name == name) {
					ButMove.x = StarGenWorld.MapX + 2;
					ButMove.y = StarGenWorld.MapY;
					found = true;
				}
				
			}
			
			if (!found && StarGenWorld.MapY + 2 <= 7) {
				if (StarGenWorld.map [StarGenWorld.MapX, StarGenWorld.MapY + 2].name == name) {
					ButMove.x = StarGenWorld.MapX;
					ButMove.y = StarGenWorld.MapY + 2;
					found = true;
				}
			}

			if (!found && StarGenWorld.MapY - 2 >= 0) {
				if (StarGenWorld.map [StarGenWorld.MapX, StarGenWorld.MapY - 2].name == name) {
					ButMove.x = StarGenWorld.MapX;
					ButMove.y = StarGenWorld.MapY - 2;
					found = true;
				}
			}
			if (!found)
				step.transform.position = new Vector2 (50f, 50f);
			
		}
		else if(ButMove.Mashroom){
			// The Mashroom mode tests the adjacent cells in the order right, left, y - 1, y + 1,
			// unlike the default order below. The order matters only when more than one neighbour
			// carries this name.
			if (StarGenWorld.MapX + 1 < 15) {
				if (StarGenWorld.map [StarGenWorld.MapX + 1, StarGenWorld.MapY].name == name) {
					ButMove.x = StarGenWorld.MapX + 1;
					ButMove.y = StarGenWorld.MapY;
					found = true;
				}
				
			}
			if (!found && StarGenWorld.MapX - 1 >= 0) {
				if (StarGenWorld.map [StarGenWorld.MapX - 1, StarGenWorld.MapY].name == name) {
					ButMove.x = StarGenWorld.MapX - 1;
					ButMove.y = StarGenWorld.MapY;
					found = true;
				}
			}
			if (!found && StarGenWorld.MapY - 1 >= 0) {
				if (StarGenWorld.map [StarGenWorld.MapX, StarGenWorld.MapY - 1].name == name) {
					ButMove.x = StarGenWorld.MapX;
					ButMove.y = StarGenWorld.MapY - 1;
					found = true;
				}
			}
			if (!found && StarGenWorld.MapY + 1 <= 7) {
				if (StarGenWorld.map [StarGenWorld.MapX, StarGenWorld.MapY + 1].name == name) {
					ButMove.x = StarGenWorld.MapX;
					ButMove.y = StarGenWorld.MapY + 1;
					found = true;
				}
			}
			if (!found)
				step.transform.position = new Vector2 (50f, 50f);

		}
		else{
			
			// The default one-step search goes left, right, y + 1, then y - 1, and each check is
			// guarded so the index stays within 0..14 and 0..7.
			if (StarGenWorld.MapX - 1 >= 0) {
				if (StarGenWorld.map [StarGenWorld.MapX - 1, StarGenWorld.MapY].name == name) {
					ButMove.x = StarGenWorld.MapX - 1;
					ButMove.y = StarGenWorld.MapY;
					found = true;
				}	
			}
			if (!found && StarGenWorld.MapX + 1 < 15) {
				if (StarGenWorld.map [StarGenWorld.MapX + 1, StarGenWorld.MapY].name == name) {
					ButMove.x = StarGenWorld.MapX + 1;
					ButMove.y = StarGenWorld.MapY;
					found = true;
				}
				
			}
			if (!found && StarGenWorld.MapY + 1 <= 7) {
				if (StarGenWorld.map [StarGenWorld.MapX, StarGenWorld.MapY + 1].name == name) {
					ButMove.x = StarGenWorld.MapX;
					ButMove.y = StarGenWorld.MapY + 1;
					found = true;
				}
			}
			if (!found && StarGenWorld.MapY - 1 >= 0) {
				if (StarGenWorld.map [StarGenWorld.MapX, StarGenWorld.MapY - 1].name == name) {
					ButMove.x = StarGenWorld.MapX;
					ButMove.y = StarGenWorld.MapY - 1;
					found = true;
				}
			}
			// When no cell matches, ButMove.x and y keep their previous values, so only the button
			// position shows that no step was found.
			if (!found)
				step.transform.position = new Vector2 (50f, 50f);
		}
	}
}
