/*
 * Shows a floating combat number. LogActive sets the text and colour and drops it at a random
 * spot, while LogActiveRed keeps the current position. Update then fades it out.
 */
using UnityEngine;
using UnityEngine.UI;

public class Log : MonoBehaviour {
	public Animator Anim;
	private RectTransform trn;
	private Text txt;
	private Color alpha;
	private bool fading;

	// Use this for initialization
	void Start () {
		trn = GetComponent<RectTransform> ();
		txt	= GetComponent<Text> ();

	}
	
	// Update is called once per frame
	void Update () {
		if (fading == true) {
			// Fades by 0.015 per frame, so from full alpha it needs about 67 frames to vanish.
			alpha.a -=0.015f;
			txt.color = alpha;
			if(alpha.a <= 0){
				fading = false;
			}
		}
	}

	public void LogActive(string log, Color col){
		alpha = col;
		txt.text ="- "+ log;
		txt.color = col;
		trn.localPosition = new Vector2 (Random.Range (100,-100),Random.Range (156,-156));
		fading = true;
	}
	public void LogActiveRed(string log, Color col){
		alpha = col;
		txt.text ="- "+ log;
		txt.color = col;
		fading = true;
	}
}
