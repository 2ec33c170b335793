/*
 * Runs a timing minigame. RedStart slides the panel in, and then the arrow spins while the target
 * point turns by a random angle. ButtonStop halts the arrow and enables its collider so a trigger
 * can report; TrigerTrue counts successes, and after three the panel waits one second and slides
 * back. TrigerFalse takes 10 HP from the player's label and restarts the spin.
 */
using UnityEngine;
using UnityEngine.UI;

public class RedDoor : MonoBehaviour {

	public static bool RedStart;
	public static bool RedBack;
	public GameObject PlayerHP;
	public GameObject Point;
	public GameObject Arrow;
	public GameObject Log;
	private bool ArrowMove;
	private bool WaitBack;
	/// <summary>
	/// Degrees per second; negative spins clockwise.
	/// </summary>
	private float speed = -100;
	private float sec;
	private int index;



	// Use this for initialization
	void Start () {


	}
	
	// Update is called once per frame
	void Update () {
		if (ArrowMove) {
			ArrowMoves();
		}
		if (RedStart) {
				MoveRed();
		} 
		if (WaitBack ) {
			sec +=Time.deltaTime;
			if(sec >= 1){
				RedBack = true;
				WaitBack = false;
				sec =0;
			}
		}
		if (RedBack) {
			BackRed();
		}
	
	}

	void MoveRed(){
		if(transform.position.x > 0 ){			
			transform.Translate (-0.5f ,0, 0);
		}else{
			RedStart = false;
			ArrowMove = true;
			// The collider stays off while spinning, so only a stopped arrow can trigger.
			Arrow.GetComponent<BoxCollider2D>().enabled = false;
			RandomPoint();
		}
	}
	void BackRed(){
		if (transform.position.x < 15 ) {			
			transform.Translate (0.5f ,0, 0);
		}else{
			index = 0;
			RedBack = false;
			ButMove.StopKeyMove = false;
		}
	}
	
	void RandomPoint(){
		// Rotate adds to the current angle, so the point moves by a random amount from where it
		// was.
		Point.transform.Rotate (0, 0, Random.Range (0f, 360f));
	}
	void ArrowMoves(){
		Arrow.transform.Rotate (0, 0, speed * Time.deltaTime);

	}

	public void ButtonStop(){
		Arrow.GetComponent<BoxCollider2D>().enabled = true;
		ArrowMove = false;
	}
	public void TrigerTrue(){
		
		index ++;
		// index counts successes since the last slide-out; BackRed resets it to 0.
		if (index >= 3) {
			Arrow.GetComponent<BoxCollider2D>().enabled = false;
			WaitBack = true;
		}else{
			RandomPoint();
			ArrowMove = true;
			Arrow.GetComponent<BoxCollider2D>().enabled = false;
		}

	}

	public void TrigerFalse(){
		Log.GetComponent<Log> ().LogActiveRed ("10", Color.red);
		// Player HP lives only in the label text, so it is parsed, reduced and written back. A
		// value below zero is clamped to 0.
		int HP = int.Parse(PlayerHP.transform.FindChild ("Text").GetComponent<Text> ().text);
		HP -=10;
		if (HP <= 0) {
			HP = 0;
			// At zero HP it destroys every map cell and schedules the one-second wait before the
			// slide-back.
			for(int i = 0; i < 15; i++){
				for(int j = 0; j < 8; j++){
					WaitBack = true;
					Destroy (StarGenWorld.map [i, j]);
				}
			}
			
		}
		PlayerHP.transform.FindChild ("Text").GetComponent<Text> ().text = HP.ToString();
				RandomPoint ();
				ArrowMove = true;
				Arrow.GetComponent<BoxCollider2D>().enabled = false;

	}
}
