/*
 * Runs a turn-based fight against one monster. MonsterPower passes the stats to GetAbilitis, which
 * resets cooldowns, works out hit chances and damage from a rolled monster spirit, and writes them
 * onto the buttons. Each player attack rolls a hit with Choose, lowers MonstrHP and the health
 * bar, and hands the turn to the enemy through PanelMove. PanelMove's Update then calls
 * MonsterAttack, or calls ButtonsTime once ButtonsAct is set. The static flags StartButtle and
 * ButtleStop slide the panel in and out from Update, and ButtlePlay gates the win check and the
 * turn-handover checks.
 */
using UnityEngine;
using UnityEngine.UI;

public class Buttle : MonoBehaviour {

	public static bool StartButtle = false;
	public GameObject Paticle;
	public GameObject LogTxt;
	public Button At;
	public Button SUA;
	public Button SNA;
	public Button Arm;
	public Text HP;



	/// <summary>
	/// Cooldowns for the three attacks. Using an attack sets its counter to 1, 2 or 4, and
	/// ButtonsTime lowers every counter by one per turn. A button becomes clickable again once its
	/// counter is zero or below.
	/// </summary>
	private int IndexAt = 0;
	private int IndexSUA = 0;
	private int IndexSNA = 0;
	/// <summary>
	/// CH fields hold hit chances in whole percent and DM fields hold damage per hit; GetAbilitis
	/// sets both once per fight.
	/// </summary>
	private int CHAT;
	private int CHSUA;
	private int CHSNA;
	private int DMAT;
	private int DMSUA;
	private int DMSNA;

	// Use this for initialization
	void Start () {
		// Two-slot weight array reused by every roll: slot 0 is the weight of the outcome that
		// lands, slot 1 the weight of the miss or dodge.
		RandomChoise = new float[2];
		// The Enemy child's animator supplies the state names Update checks to hand over turns.
		Anim = transform.FindChild ("Enemy").GetComponent<Animator> ();
		MonBarHP = transform.FindChild ("MonsterHP").GetComponent<Image> ();

	}

	private Image MonBarHP;
	private Animator Anim;
	private Sprite Monster;
	/// <summary>
	/// Static so PanelMove and other scripts can read and set the fight state without a reference
	/// to this component.
	/// </summary>
	public static bool ButtlePlay = false;
	public static bool ButtleStop = false;
	public static bool ButtonsAct = false;


	public int MonstrHP;
	public int MonstrDamge;
	public int PlayerHP;
	public int PlayerSpirit;
	public int PlayerDamage;
	/// <summary>
	/// Kept as float so the health-bar ratio is computed with float division.
	/// </summary>
	private float MaxMonsterHp;

	/// <summary>
	/// Chance, from 0 to 0.95, that the monster dodges or that the player dodges it. It also lowers
	/// every player hit chance.
	/// </summary>
	public float MonsterSpirit;

	private float[] RandomChoise;

	// Update is called once per frame
	void Update () {

		// StartButtle wins when both flags are set; the slide-out only runs on frames when the
		// slide-in is not running.
		if (StartButtle) {
			MoveButtle();
		} else if (ButtleStop) {
			BackButtle();
		}
		if (ButtlePlay) {
			// Checked every frame, so a killing blow is noticed on the next Update, and ButtlePlay
			// stops the check from repeating.
			if(MonstrHP <= 0){
				ButtlePlay = false;

				GameObject.Find("Canvas/Log").GetComponent<LogBorder>().CreateText("Player won");

				PanelMove.Move("You won",2);

			}else{
				// Turn handover is driven by the animator. While the hurt animation transitions
				// out, the banner announces the enemy turn with choice 1, which leads PanelMove to
				// MonsterAttack. While the attack animation transitions out, the player's turn is
				// announced with choice 0.
				AnimatorStateInfo state = Anim.GetCurrentAnimatorStateInfo(0);
				if(state.IsName ("EnemyDamge")){
					if(Anim.IsInTransition(0)){
						PanelMove.Move("The course of the Enemy",1);
					}
				}else if(Anim.GetCurrentAnimatorStateInfo(0).IsName("Enemyattack")){
					if(Anim.IsInTransition(0)){
						PanelMove.Move("Player's Progress",0);
					}
			}
			}
		}
	

	}
	void MoveButtle(){
		// Moves 0.5 units per frame, so the speed depends on frame rate. From x = 15 the panel
		// needs 30 frames to reach 0.
		if(transform.position.x > 0 ){
			
			transform.Translate (-0.5f ,0, 0);
		}else{
			StartButtle = false;
		}
	}
	void BackButtle(){
		// Mirror of MoveButtle. Reaching x = 15 counts as the end of the fight, so cleanup happens
		// here.
		if (transform.position.x < 15 ) {
			
			transform.Translate (0.5f ,0, 0);
		}else{
			int i, j;
			// Resets the bar and clears the monster sprite so the next fight starts clean, and
			// gives key movement back.
			MonBarHP.fillAmount = 1;
			transform.FindChild("Enemy").GetComponent<Image>().sprite = null;
			ButtleStop = false;
			ButMove.StopKeyMove = false;
			// A battle the player survives on level 32 or more ends the whole game, not just this battle.
			if(PlayerPrefs.GetInt("Level") >= 32 && PlayerHP > 0){
				GameObject.Find("Canvas/Log").GetComponent<LogBorder>().CreateText("Player win the game");
				// Destroys every cell of the 15 by 8 StarGenWorld.map grid.
				for(i = 0; i < 15; i++){
					for(j = 0; j < 8; j++){

						ButtlePlay = false;
				Destroy(StarGenWorld.map[i,j]);
			}
			}
			

			// Turns on the won object held by the StarGenWorld component on the main camera.
			Camera.main.GetComponent<StarGenWorld>().won.SetActive(true);
			}
		
		}
	}

	/// <summary>
	/// Arguments in order: monster HP, monster damage, player HP, player damage, player spirit,
	/// then st, which is the value that lowers monster spirit. PS is stored but not used in any
	/// roll here.
	/// </summary>
	public void GetAbilitis(int MHP, int MD , int PH , int PD, int PS, int st, Sprite Mon){
		MonstrHP = MHP;
		MonstrDamge = MD;
		PlayerHP = PH;
		PlayerSpirit = PS;
		PlayerDamage = PD;
		MaxMonsterHp = MHP;
		ButtlePlay = true;
		IndexAt = 0;
		IndexSUA = 0;
		IndexSNA = 0;
		ButtonsActive ();
		// ButtonsTime takes the counters just zeroed to -1, so every button starts the fight
		// enabled.
		ButtonsTime ();


		// Integer roll cast to float, then divided by 100. Example: Level 5 and st 10 give
		// Random.Range(5, 50), so 5 to 49; minus 10 that is -5 to 39, so -0.05 to 0.39, and the
		// clamp below raises the low end to 0.
		MonsterSpirit = (float)((Random.Range(PlayerPrefs.GetInt("Level"),PlayerPrefs.GetInt("Level") * 10)) - st) / 100;

		if (MonsterSpirit < 0) {
			MonsterSpirit = 0;
		} 
		if (MonsterSpirit > 0.95f) {
			MonsterSpirit = 0.95f;
		}

		// Casts truncate. Example: spirit 0.25 gives CHAT 75, CHSUA 60 and CHSNA 30. Player damage
		// 10 gives 10, 15 and 20, while 7 gives 7, 10 and 14 because 7 / 2 is 3.
		CHAT = (int) ((1 - MonsterSpirit) * 100);
		CHSUA = (int)(CHAT * 0.8f);
		CHSNA = (int)(CHAT * 0.4f);
		DMAT = PlayerDamage;
		DMSUA = PlayerDamage + (PlayerDamage / 2);
		DMSNA = PlayerDamage + PlayerDamage;

		// Each button has CH and DM text children found by name; a missing child throws here.
		At.gameObject.transform.FindChild ("CH").GetComponent<Text> ().text = CHAT.ToString () + "%";
		SUA.gameObject.transform.FindChild ("CH").GetComponent<Text> ().text = CHSUA.ToString()+ "%";
		SNA.gameObject.transform.FindChild ("CH").GetComponent<Text> ().text = CHSNA.ToString()+ "%";
		At.gameObject.transform.FindChild ("DM").GetComponent<Text> ().text = DMAT.ToString();
		SUA.gameObject.transform.FindChild ("DM").GetComponent<Text> ().text = DMSUA.ToString();
		SNA.gameObject.transform.FindChild ("DM").GetComponent<Text> ().text = DMSNA.ToString();

		transform.FindChild ("Enemy").GetComponent<Image> ().sprite = Mon;
	}

	public void AnimationDamge(){
		Anim.Play("EnemyDamge");
	}
	public void AnimationMonsterDamge(){
		Anim.Play("Enemyattack");
	}

	/// <summary>
	/// The cooldown is set before ButtonsActive so the Time label shows it. On a hit, the
	/// EnemyDamge animation lets Update pass the turn to the enemy. On a miss the banner is moved
	/// here directly.
	/// </summary>
	public void Attack(){
		IndexAt = 1;
		ButtonsActive ();
		RandomChoise [0] = CHAT / 100f;
		RandomChoise [1] = 1 - (CHAT / 100f);
		if (Choose(RandomChoise) == 0) {
			LogTxt.GetComponent<Log>().LogActive(DMAT.ToString(),Color.Lerp(Color.red, Color.yellow, 0.5f));
			Paticle.GetComponent<ParticleAtack>().PlayerAttackPArt();
			AnimationDamge();
			MonstrHP -= DMAT;
			// Example: 30 HP left of 40 fills 0.75 of the bar.
			MonBarHP.fillAmount =(float) MonstrHP / MaxMonsterHp;
			GameObject.Find("Canvas/Log").GetComponent<LogBorder>().CreateText("Monster Get Damage: -" + DMAT.ToString());

		}else{
			LogTxt.GetComponent<Log>().LogActive("0",Color.blue);
			PanelMove.Move("The course of the Enemy",1);
			GameObject.Find("Canvas/Log").GetComponent<LogBorder>().CreateText("Monster Dodged");
		}
	}

	/// <summary>
	/// Same flow as Attack, using the super attack's chance and damage and a two-turn cooldown.
	/// </summary>
	public void SUAttack(){
		IndexSUA = 2;
		ButtonsActive ();
		RandomChoise [0] = CHSUA / 100f;
		RandomChoise [1] = 1 - (CHSUA / 100f);

		if (Choose(RandomChoise) == 0) {
			LogTxt.GetComponent<Log>().LogActive(DMSUA.ToString(),Color.Lerp(Color.red, Color.yellow, 0.5f));
			Paticle.GetComponent<ParticleAtack>().PlayersuperAttack();
			AnimationDamge();
			MonstrHP -= DMSUA;
			MonBarHP.fillAmount =(float) MonstrHP / MaxMonsterHp;
			GameObject.Find("Canvas/Log").GetComponent<LogBorder>().CreateText("Monster Get Damage: -" + DMSUA.ToString());


		}else{
			LogTxt.GetComponent<Log>().LogActive("0",Color.blue);
			PanelMove.Move("The course of the Enemy",1);
			GameObject.Find("Canvas/Log").GetComponent<LogBorder>().CreateText("Monster Dodged");
		}
	}

	/// <summary>
	/// Same flow as Attack, using the sniper attack's chance and damage and a four-turn cooldown.
	/// </summary>
	public void SNAttack(){
		IndexSNA = 4;
		ButtonsActive ();
		RandomChoise [0] = CHSNA / 100f;
		RandomChoise [1] = 1 - (CHSNA / 100f);
		if (Choose(RandomChoise) == 0) {
			LogTxt.GetComponent<Log>().LogActive(DMSNA.ToString(),Color.Lerp(Color.red, Color.yellow, 0.5f));
			Paticle.GetComponent<ParticleAtack>().PlayerSniperAtack();
			AnimationDamge();
			MonstrHP -= DMSNA;
			MonBarHP.fillAmount =(float) MonstrHP / MaxMonsterHp;
			GameObject.Find("Canvas/Log").GetComponent<LogBorder>().CreateText("Monster Get Damage: -" + DMSNA.ToString());


		}else{
			LogTxt.GetComponent<Log>().LogActive("0",Color.blue);
			PanelMove.Move("The course of the Enemy",1);
			GameObject.Find("Canvas/Log").GetComponent<LogBorder>().CreateText("Monster Dodged");
		}
	}

	/// <summary>
	/// Sets no cooldown: it only locks the buttons, shows a "0" popup and hands the turn to the
	/// enemy.
	/// </summary>
	public void Armor(){
		ButtonsActive ();
		LogTxt.GetComponent<Log>().LogActive("0",Color.blue);
		PanelMove.Move("The course of the Enemy",1);
	}

	public void MonsterAttack(){
		// Slot 0 is the monster hitting. With spirit 0.2 it hits 80% of the time.
		RandomChoise [0] = 1 - MonsterSpirit;
		RandomChoise [1] = MonsterSpirit;
		AnimationMonsterDamge();
		if (Choose (RandomChoise) == 0) {
			LogTxt.GetComponent<Log>().LogActive(MonstrDamge.ToString(),Color.red);
			Paticle.GetComponent<ParticleAtack>().MonsterAttack();
			PlayerHP -= MonstrDamge;
			HP.text = PlayerHP.ToString();
			GameObject.Find("Canvas/Log").GetComponent<LogBorder>().CreateText("Player Get Damage: -" + MonstrDamge.ToString());
			// On death it logs the result, shows the banner with choice 2 so PanelMove raises
			// ButtleStop, and destroys every map cell.
			if(PlayerHP <= 0){
				GameObject.Find("Canvas/Log").GetComponent<LogBorder>().CreateText("MonsterWon");
				for(int i = 0; i < 15; i++){
					for(int j = 0; j < 8; j++){

						ButtlePlay = false;
						PanelMove.Move("Player Dead",2);
				Destroy(StarGenWorld.map[i,j]);
			}
			}
			}
		}else{
			LogTxt.GetComponent<Log>().LogActive("0",Color.blue);
			PanelMove.Move("Player's Progress",0);
			GameObject.Find("Canvas/Log").GetComponent<LogBorder>().CreateText("Player Dodged");
		}
		// Tells PanelMove to call ButtonsTime once the choice-0 banner has risen, which re-enables
		// the buttons for the player's turn.
		ButtonsAct = true;
	}



	/// <summary>
	/// Locks all four buttons for the turn and shows each positive cooldown on its Time label;
	/// ButtonsTime unlocks them.
	/// </summary>
	private void ButtonsActive(){
		At.interactable = false;
		SUA.interactable = false;
		SNA.interactable = false;
		Arm.interactable = false;

		if (IndexAt > 0) {
			At.gameObject.transform.FindChild("Time").GetComponent<Text>().text = IndexAt.ToString();
			At.gameObject.transform.FindChild("Time").GetComponent<Text>().enabled = true;
		} else {
			At.gameObject.transform.FindChild("Time").GetComponent<Text>().enabled = false;
		}

		if (IndexSUA > 0) {
			SUA.gameObject.transform.FindChild("Time").GetComponent<Text>().text = IndexSUA.ToString();
			SUA.gameObject.transform.FindChild("Time").GetComponent<Text>().enabled = true;
		} else {
			SUA.gameObject.transform.FindChild("Time").GetComponent<Text>().enabled = false;
		}

		if (IndexSNA > 0) {
			SNA.gameObject.transform.FindChild("Time").GetComponent<Text>().text = IndexSNA.ToString();
			SNA.gameObject.transform.FindChild("Time").GetComponent<Text>().enabled = true;
		} else {
			SNA.gameObject.transform.FindChild("Time").GetComponent<Text>().enabled = false;
		}
	}

	/// <summary>
	/// Called once per player turn and once from GetAbilitis. Counters keep going below zero, and
	/// the &lt;= 0 checks allow for that.
	/// </summary>
	public void ButtonsTime(){
		IndexAt--;
		IndexSUA--;
		IndexSNA--;
		if (IndexAt <= 0) {
			At.interactable = true;		
			At.gameObject.transform.FindChild("Time").GetComponent<Text>().enabled = false;
		}
		if (IndexSUA <= 0) {
			SUA.interactable = true;	
			SUA.gameObject.transform.FindChild("Time").GetComponent<Text>().enabled = false;
		}
		if (IndexSNA <= 0) {
			SNA.interactable = true;	
			SNA.gameObject.transform.FindChild("Time").GetComponent<Text>().enabled = false;
		}
		Arm.interactable = true;
	}




	/// <summary>
	/// Weighted pick that returns the chosen index as a float. With weights {0.7, 0.3}: 0.5 is
	/// below 0.7, so it returns 0; 0.8 minus 0.7 leaves 0.1, below 0.3, so it returns 1. The final
	/// return covers the point equal to the total, since Random.value can return 1.
	/// </summary>
	private float Choose (float[] probs) {
		
		float total = 0;
		
		foreach (float elem in probs) {
			total += elem;
		}
		
		float randomPoint = Random.value * total;
		
		for (int i= 0; i < probs.Length; i++) {
			if (randomPoint < probs[i]) {
				return i;
			}
			else {
				randomPoint -= probs[i];
			}
		}
		return probs.Length - 1;
	}
}
