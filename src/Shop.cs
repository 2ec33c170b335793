/*
 * Runs a shop panel that slides in and out along x and sells +5 boosts to three player stats shown
 * as text. Update polls three static flags: ShopStart slides the panel left to x <= 0, ShopBack
 * slides it right to x >= 15, and Rand re-rolls the prices once. Money and stat values live in
 * Text fields, which are parsed and rewritten on each purchase. After every purchase or price
 * roll, each buy button is enabled only if the money left covers its price.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class Shop : MonoBehaviour {
	/// <summary>
	/// Static so any script can set these; each flag stays set until the matching step finishes.
	/// </summary>
	public static bool ShopStart;
	public static bool ShopBack;
	public static bool Rand;

//	Button Buy Text
	public Button ButSpirit;
	public Button ButStreanght;
	public Button ButHP;

//	Money
	public Text Money;

//	Var Player
	public Text Spirit;
	public Text Streanght;
	public Text HP;

//	Cost Text
	public Text TextSpirit;
	public Text TextStreanght;
	public Text TextHP;

	/// <summary>
	/// Zero until RandCost first runs, so buys before that cost nothing.
	/// </summary>
	private int CostHP;
	private int CostSpirit;
	private int CostStreanght;

	// Use this for initialization
	void Start () {
	
		
	}
	
	// Update is called once per frame
	void Update () {
		if (ShopStart) {
			
			MoveShop ();

		}

		if (ShopBack) {
			
			BackShop ();

		}

		if (Rand) {
		
			RandCost ();

			// Cleared after one roll; otherwise prices would change every frame.
			Rand = false;

		}

	}

	void MoveShop(){

		// Moves 0.5 units per frame; from x = 15 it takes 30 frames to reach 0, then one more
		// frame to clear the flag.
		if (this.transform.position.x > 0f) {

			this.transform.Translate (-0.5f, 0, 0);

		} else {

			ShopStart = false;

		}
	}

	void BackShop(){

		if (this.transform.position.x < 15f) {

			this.transform.Translate (0.5f, 0, 0);

		} else {

			// Cleared only once the panel is fully back at x >= 15.
			ButMove.StopKeyMove = false;

			ShopBack = false;
		
		}
	}

	public void StartBack(){
		
		ShopBack = true;

	}
		
	public void BuyHP(){

		// int.Parse throws if the text is not a whole number.
		int Hp = int.Parse(HP.text);

		Hp += 5;

		HP.text = Hp.ToString ();

		int Money1 = int.Parse (Money.text);

		Money1 -= CostHP;

		Money.text = Money1.ToString ();


		GameObject.Find ("Canvas/Log").GetComponent<LogBorder> ().CreateText ("Player Buy Hp: +5, -" + CostHP.ToString() + " Gold");


		// Example: money 40 after buying, CostHP 45 gives -5, so the HP button is disabled.
		if (int.Parse (Money.text) - CostHP < 0) {

			ButHP.interactable = false;

		} else {
			
			ButHP.interactable = true;

		}


		if (int.Parse (Money.text) - CostSpirit < 0) {

			ButSpirit.interactable = false;

		} else {

			ButSpirit.interactable = true;

		}


		if (int.Parse (Money.text) - CostStreanght < 0) {

			ButStreanght.interactable = false;

		} else {

			ButStreanght.interactable = true;

		}


	}
		
	public void BuySpirit(){

		int Spirit1 = int.Parse(Spirit.text);

		Spirit1 += 5;

		Spirit.text = Spirit1.ToString ();
		// Adds the +5 to a stored total as well as to the on-screen value.
		PlayerPrefs.SetInt("Spirit", PlayerPrefs.GetInt("Spirit") + 5);

		int Money1 = int.Parse (Money.text);

		Money1 -= CostSpirit;

		Money.text = Money1.ToString ();

		GameObject.Find ("Canvas/Log").GetComponent<LogBorder> ().CreateText ("Player Buy Spirit: +5, -" + CostSpirit.ToString() + " Gold");

		if (int.Parse (Money.text) - CostHP < 0) {

			ButHP.interactable = false;

		} else {

			ButHP.interactable = true;

		}


		if (int.Parse (Money.text) - CostSpirit < 0) {

			ButSpirit.interactable = false;

		} else {

			ButSpirit.interactable = true;

		}


		if (int.Parse (Money.text) - CostStreanght < 0) {

			ButStreanght.interactable = false;

		} else {

			ButStreanght.interactable = true;

		}


	}

	public void BuyStrenght(){

		int Strenght1 = int.Parse(Streanght.text);

		Strenght1 += 5;

		Streanght.text = Strenght1.ToString ();
		// Uses the key "Strnght", so any code reading the stored strength must use the same
		// spelling.
		PlayerPrefs.SetInt("Strnght", PlayerPrefs.GetInt("Strnght") + 5);

		int Money1 = int.Parse (Money.text);

		Money1 -= CostStreanght;

		Money.text = Money1.ToString ();

		GameObject.Find ("Canvas/Log").GetComponent<LogBorder> ().CreateText ("Player Buy Streanght: +5, -" + CostStreanght.ToString() + " Gold");

		if (int.Parse (Money.text) - CostHP < 0) {

			ButHP.interactable = false;

		} else {

			ButHP.interactable = true;

		}


		if (int.Parse (Money.text) - CostSpirit < 0) {

			ButSpirit.interactable = false;

		} else {

			ButSpirit.interactable = true;

		}


		if (int.Parse (Money.text) - CostStreanght < 0) {

			ButStreanght.interactable = false;

		} else {

			ButStreanght.interactable = true;

		}
	}

	void RandCost(){

		// The int overload of Random.Range excludes the upper bound, so prices run from 10 to 49.
		CostHP = UnityEngine.Random.Range (10, 50);

		CostSpirit = UnityEngine.Random.Range (10, 50);

		CostStreanght = UnityEngine.Random.Range (10, 50);


		TextHP.text = CostHP.ToString ();

		TextSpirit.text = CostSpirit.ToString ();

		TextStreanght.text = CostStreanght.ToString ();


		if (int.Parse (Money.text) - CostHP < 0) {

			ButHP.interactable = false;

		} else {

			ButHP.interactable = true;

		}


		if (int.Parse (Money.text) - CostSpirit < 0) {

			ButSpirit.interactable = false;

		} else {

			ButSpirit.interactable = true;

		}


		if (int.Parse (Money.text) - CostStreanght < 0) {

			ButStreanght.interactable = false;

		} else {

			ButStreanght.interactable = true;

		}
	}
}
