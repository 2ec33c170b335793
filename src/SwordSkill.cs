/*
 * Rolls random stats for a weapon item when it starts, using the saved Level from PlayerPrefs and
 * storing each result as a string. The weapon kind comes from the sprite name of the child Image,
 * and only some kinds can get nonzero Strenght and Spirit.
 */
using UnityEngine;
using UnityEngine.UI;


public class SwordSkill : MonoBehaviour {
	public string Sword;
	public string Strenght;
	public string Spirit;
	// Use this for initialization
	public void Start () 
	{
		// Integer Random.Range excludes its max, so with Level 1 this picks 3 to 6, from Level+2
		// up to twice that.
		Sword = UnityEngine.Random.Range(PlayerPrefs.GetInt("Level") + 2, (PlayerPrefs.GetInt("Level") + 2) * 2 + 1).ToString();

		string imageName = transform.FindChild ("Image").GetComponent<Image> ().sprite.name;

		// Sprite names not listed here leave Strenght and Spirit unchanged.
		switch (imageName)
		{
		case("Sword"):
			{
				Strenght = "0";
				Spirit = "0";
				break;
			}
		case("Hamer"):
			{
				Strenght = "0";
				Spirit = "0";
				break;
			}
	
		case("PixkAxe"):
			{
				Strenght = "0";
				Spirit = "0";
				break;
			}
		case("BigSword"):
			{
				// Rolls 0 to Level inclusive; with no saved Level, GetInt gives 0 and this is
				// always 0.
				Strenght = UnityEngine.Random.Range(0, PlayerPrefs.GetInt("Level") + 1).ToString();
				Spirit = UnityEngine.Random.Range(0, PlayerPrefs.GetInt("Level") + 1).ToString();
				break;
			}
		case("GoldSword"):
			{
				Strenght = UnityEngine.Random.Range(0, PlayerPrefs.GetInt("Level") + 1).ToString();
				Spirit = UnityEngine.Random.Range(0, PlayerPrefs.GetInt("Level") + 1).ToString();
				break;
			}
		case("SuperSword"):
			{
				Strenght = UnityEngine.Random.Range(0, PlayerPrefs.GetInt("Level") + 1).ToString();
				Spirit = UnityEngine.Random.Range(0, PlayerPrefs.GetInt("Level") + 1).ToString();
				break;
			}
		case("SuperHamer"):
			{
				Strenght = UnityEngine.Random.Range(0, PlayerPrefs.GetInt("Level") + 1).ToString();
				Spirit = UnityEngine.Random.Range(0, PlayerPrefs.GetInt("Level") + 1).ToString();
				break;
			}


		}

	}
	
	// Update is called once per frame
	void Update () 
	{

	}
}
