/*
 * Rolls random stats for an armor tile when it starts, using the saved "Level" preference. The
 * results stay as strings so ButDown.Info can copy them straight into panel text. Armor is always
 * rolled, while Strenght and Spirit depend on which sprite the child "Image" shows.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArmorSkill : MonoBehaviour {

	public  string Armor;
	public  string Strenght;
	public  string Spirit;

	// Use this for initialization
	public  void Start () {
		// Integer Random.Range excludes its upper bound, so at Level 3 this yields 3 to 6, and at
		// Level 0 it always gives 0.
		Armor =Random.Range(PlayerPrefs.GetInt ("Level"),PlayerPrefs.GetInt ("Level")*2+1).ToString();
		string sprite = transform.FindChild ("Image").GetComponent<Image> ().sprite.name;
		if (sprite != null) {
			switch (sprite) {
			case "ArmorWar":
				Strenght = "0";
				Spirit = "0";
				break;
			case "ArmorGold":
				Strenght = "0";
				Spirit = "0";
				break;
			case "ArmorRedGold":
				Strenght = "0";
				Spirit = "0";
				break;
			case "ArmorFat":
				Strenght = "0";
				Spirit = "0";
				break;
			case "ArmorSilver":
				// Gives 0 to Level inclusive, for example 0 to 3 at Level 3. A sprite name that
				// matches no case leaves both fields unchanged.
				Strenght = Random.Range(0,PlayerPrefs.GetInt ("Level")+1).ToString();
				Spirit =Random.Range(0,PlayerPrefs.GetInt ("Level")+1).ToString();
				break;
			case "ArmorBlue":
				Strenght =Random.Range(0,PlayerPrefs.GetInt ("Level")+1).ToString();
				Spirit = Random.Range(0,PlayerPrefs.GetInt ("Level")+1).ToString();
				break;
			case "ArmorRed":
				Strenght = Random.Range(0,PlayerPrefs.GetInt ("Level")+1).ToString();
				Spirit = Random.Range(0,PlayerPrefs.GetInt ("Level")+1).ToString();
				break;
			case "ArmorKing":
				Strenght = Random.Range(0,PlayerPrefs.GetInt ("Level")+1).ToString();
				Spirit = Random.Range(0,PlayerPrefs.GetInt ("Level")+1).ToString();
				break;
			case "ArmorGoldKing":
				Strenght = Random.Range(0,PlayerPrefs.GetInt ("Level")+1).ToString();
				Spirit = Random.Range(0,PlayerPrefs.GetInt ("Level")+1).ToString();
				break;
			case "ArmorOfDeadh":
				Strenght =Random.Range(0,PlayerPrefs.GetInt ("Level")+1).ToString();
				Spirit = Random.Range(0,PlayerPrefs.GetInt ("Level")+1).ToString();
				break;

			}
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
