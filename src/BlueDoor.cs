/*
 * Runs a door sequence as a small state machine driven by Update. The static BlueStart flag slides
 * this object left to x 0 and then fills the three choice buttons. DoorOpen fades the chosen door
 * image, a one-second wait follows, and then BlueBack slides the object right to x 15, restores
 * the doors and moves to the chosen button. Both flags are static, so other classes can read and
 * set them.
 */
using UnityEngine;
using UnityEngine.UI;

public class BlueDoor : MonoBehaviour {
	public static bool BlueStart;
	public static bool BlueBack;
	public  GameObject B1;
	public  GameObject B2;
	public  GameObject B3;
	public GameObject Move;
	/// <summary>
	/// One color is shared by all three door images, so the fade alpha and its reset to 1 apply to
	/// whichever door is chosen.
	/// </summary>
	private Color cl;
	public Image Door1;
	public Image Door2;
	public Image Door3;
	bool open;
	int door = 0;

	bool WaitBack;
	float sec;


	
	// Use this for initialization
	void Start () {
		cl = Door1.color;
	
	}
	
	// Update is called once per frame
	void Update () {
		if (BlueStart) {
			MoveBlue ();
		}

		if (open) {
			if(door == 1){
				// At 0.02 per frame, an alpha that starts at 1 reaches 0 after 50 frames.
				cl.a -= 0.02f;
				Door1.color = cl;
				if(cl.a <= 0f){
					open = false;
					WaitBack = true;
				}

			}
			if(door == 2){
				cl.a -= 0.02f;
				Door2.color = cl;
				if(cl.a <= 0f){
					open = false;
					WaitBack = true;
				}

			}
			if(door == 3){
				cl.a -= 0.02f;
				Door3.color = cl;
				if(cl.a <= 0f){
					open = false;
					WaitBack = true;
				}
			}
		}
		if (WaitBack){
			sec += Time.deltaTime;
		if(sec >= 1f){
			BlueBack = true;
			WaitBack = false;
			sec = 0f;}
		}
		if (BlueBack) {
			BackBlue();
				}
	

	}
	void MoveBlue(){
		if (transform.position.x > 0f) {
			transform.Translate(-0.5f,0f,0f);
		}
		else {
			BlueStart = false;
			RandomEvent();
		}
	
	}
	void BackBlue(){
		if (transform.position.x < 15) {
			transform.Translate(0.5f,0f,0f);
		}
		else {
			cl.a = 1f;
			Door1.color = cl;
			Door2.color = cl;
			Door3.color = cl;
			BlueBack = false;
			if(door ==1&&B1.active){B1.GetComponent<ButDown>().Info();
			Move.GetComponent<ButMove>().Move(B1);}
			if(door ==2&&B2.active){B2.GetComponent<ButDown>().Info();
			Move.GetComponent<ButMove>().Move(B2);}
			if(door ==3&&B3.active){B3.GetComponent<ButDown>().Info();
			Move.GetComponent<ButMove>().Move(B3);}
		}
		// This runs on every frame of the return slide, not only when the slide ends.
		ButMove.StopKeyMove = false;

	}
	void RandomEvent(){
		// r is 1, 2 or 3. The matching button is hidden and the other two are shown, with their
		// content components disabled before each is passed to StarGenWorld.RandomEvent.
		int r  = Random.Range(1,4);
		if(r!=1){
		B1.SetActive(true);
		B1.GetComponent<ArmorSkill> ().enabled = false;
		B1.GetComponent<SwordSkill> ().enabled = false;
		B1.GetComponent<MonsterPower> ().enabled = false;
			B1.GetComponent<Rengen> ().enabled = false;
		B1.GetComponent<BAF> ().enabled = false;
		B1.GetComponent<eventdoor> ().enabled = false;
		Camera.main.GetComponent<StarGenWorld>().RandomEvent(B1);
		}
		else B1.SetActive(false);
		if(r!=2){
		B2.SetActive(true);
		B2.GetComponent<ArmorSkill> ().enabled = false;
		B2.GetComponent<SwordSkill> ().enabled = false;
		B2.GetComponent<MonsterPower> ().enabled = false;
			B2.GetComponent<Rengen> ().enabled = false;
		B2.GetComponent<BAF> ().enabled = false;
		B2.GetComponent<eventdoor> ().enabled = false;
		Camera.main.GetComponent<StarGenWorld>().RandomEvent(B2);
		}
		else B2.SetActive(false);
		if(r!=3){
		B3.SetActive(true);
		B3.GetComponent<ArmorSkill> ().enabled = false;
		B3.GetComponent<SwordSkill> ().enabled = false;
		B3.GetComponent<MonsterPower> ().enabled = false;
			B3.GetComponent<Rengen> ().enabled = false;
		B3.GetComponent<BAF> ().enabled = false;
		B3.GetComponent<eventdoor> ().enabled = false;
		Camera.main.GetComponent<StarGenWorld>().RandomEvent(B3);
		}
		else B3.SetActive(false);
	}

	public void DoorOpen(int dr){
		door = dr;
		open = true;
	}

}
