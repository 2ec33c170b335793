/*
 * Holds one monster's stats. Start rolls HP and attack from the saved Level and stores them as
 * strings. MoveButtle reads the player's stats from the right panel's labels, parses everything,
 * passes it to Buttle.GetAbilitis and starts the battle panel's slide-in.
 */
using UnityEngine;
using UnityEngine.UI;

public class MonsterPower : MonoBehaviour {

	public string Hp;
	public string Attack;
	public string PHp;
	public string PArm;
	public string PStr;
	public string Pspir;
	public string Pat;
	private int MonHp;
	private int MonAttack;
	private int PlayerHp;
	private int Armor;
	private int Str;
	private int Spir;
	private int Atta;
	private int damage;


	private GameObject butle;
	public Sprite sp;

	// Use this for initialization
	public void Start () {
		butle = GameObject.Find ("Canvas/Buttle");

		// Integer Range excludes the max, hence the +1. Example at Level 3: HP is Range(30, 31),
		// so exactly 30, and attack is Range(5, 21), so 5 to 20.
		Hp = Random.Range(PlayerPrefs.GetInt("Level") * 10, ((PlayerPrefs.GetInt("Level") + 12) * 2) + 1).ToString();
		Attack = Random.Range(PlayerPrefs.GetInt("Level") + 2, ((PlayerPrefs.GetInt("Level") + 2) * 4) + 1).ToString();
	}
	
	public void MoveButtle () {
		PHp = GameObject.Find ("Canvas/RightPanel/Life/Text").GetComponent<Text> ().text;
		PStr= GameObject.Find ("Canvas/RightPanel/Streanght/Text").GetComponent<Text> ().text;
		Pspir= GameObject.Find ("Canvas/RightPanel/Spirit/Text").GetComponent<Text> ().text;
		PArm = GameObject.Find ("Canvas/RightPanel/Armor/Text").GetComponent<Text> ().text;
		Pat = GameObject.Find ("Canvas/RightPanel/Attack/Text").GetComponent<Text> ().text;
		// int.Parse throws if any label or rolled string is not a whole number.
		MonHp = int.Parse (Hp);
		MonAttack = int.Parse (Attack);
		PlayerHp = int.Parse (PHp);
		Armor = int.Parse (PArm);
		Str = int.Parse (PStr);
		Spir = int.Parse (Pspir);
		Atta = int.Parse (Pat);

		damage = Atta;

		// Spirit goes in the player-spirit slot and strength in st, the value that lowers the
		// monster's dodge chance.
		butle.GetComponent<Buttle> ().GetAbilitis (MonHp,MonAttack, PlayerHp , damage, Spir, Str ,sp);
		Buttle.StartButtle = true;
	}
}
