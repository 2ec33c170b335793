/*
 * Shows a turn banner. Move sets its text and a choice, the banner drops to y 0, holds for one
 * second, then rises to 550. Once it is up, choice 1 calls MonsterAttack every second, choice 2
 * sets ButtleStop once, and choice 0 calls ButtonsTime when ButtonsAct is set. The state is static
 * so Buttle can call Move without a reference.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelMove : MonoBehaviour {
	private static Text txt;
	private static bool move;
	private static int chouse;
	private static float sec;

	// Use this for initialization
	void Start () {
		txt = transform.FindChild ("Text").GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
		if (move) {
			if(transform.localPosition.y > 0){
				transform.Translate(0,-0.5f,0);
			}else{
				// sec counts the hold at the bottom and is reused for the delay before
				// MonsterAttack; Move resets it.
				sec += Time.deltaTime;
				if(sec >= 1){
					sec = 0;
					move=false;
						
				}
			}
		} else {
			if(transform.localPosition.y < 550){
				transform.Translate(0,0.5f,0);

				
			}else{
				if(chouse == 1){
					sec += Time.deltaTime;
					if(sec >= 1){
						sec = 0;
						transform.parent.GetComponent<Buttle>().MonsterAttack();
						
					}
				}else{
					if(chouse == 2){
						// Cleared before raising ButtleStop so the slide-out is only requested
						// once.
						chouse = 0;
						Buttle.ButtleStop = true;
					}else{
						if(Buttle.ButtonsAct){
							transform.parent.GetComponent<Buttle>().ButtonsTime();
							Buttle.ButtonsAct = false;
						}
					}
				
				}
			}
		}
	}

	public static void Move (string text, int ch)
	{
		sec = 0;

		chouse = ch;

		txt.text = text;
		move = true;
	}
}
