/*
 * Plays one of four attack-effect animations after moving this object to a random local position
 * within about 100 units horizontally and 156 vertically. Each public method pairs that position
 * roll with one animator state name.
 */
using UnityEngine;

public class ParticleAtack : MonoBehaviour {
	private Animator anim;
	private RectTransform trn;

	// Use this for initialization
	void Start () {
		trn = GetComponent<RectTransform> ();
		anim = GetComponent<Animator> ();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void MonsterAttack(){
		trn.localPosition = new Vector2 (Random.Range (100,-100),Random.Range (156,-156));
		anim.Play ("MonsterAttackPart");
	}
	public void PlayerAttackPArt(){
		trn.localPosition = new Vector2 (Random.Range (100,-100),Random.Range (156,-156));
		anim.Play ("PlayerAttackPArt");
	}

	public void PlayersuperAttack(){
		trn.localPosition = new Vector2 (Random.Range (100,-100),Random.Range (156,-156));
		anim.Play ("PlayersuperAttack");
	}
	public void PlayerSniperAtack(){
		trn.localPosition = new Vector2 (Random.Range (100,-100),Random.Range (156,-156));
		anim.Play ("PlayerSniperAtack");
	}
}
