/*
 * Slides the log panel in and out at 0.5 units per frame between x 0 and x 15, and fills its
 * Content with cloned text rows. StartMove blocks key movement while the panel slides in;
 * StartBack frees it and slides the panel out.
 */
using UnityEngine;
using UnityEngine.UI;

public class LogBorder : MonoBehaviour {


	public static bool LogStart;
	public static bool LogBack;
	public GameObject Content;
	public Text textlog;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (LogStart) {
			MoveLog();
		}
		if (LogBack) {
			BackLog();
		}
	
	}


	void MoveLog(){
		if(transform.position.x > 0 ){
			transform.Translate (-0.5f ,0, 0);
		}else{
			LogStart = false;
		}
	}

	void BackLog(){
		if (transform.position.x < 15 ) {
			transform.Translate (0.5f ,0, 0);
		}else{
			ButMove.StopKeyMove = false;
			LogBack = false;
		}
	}

	public void StartBack(){
		ButMove.StopKeyMove = false;
		LogBack = true;
	}

	public void StartMove(){
		ButMove.StopKeyMove = true;
		LogStart = true;
	}

	public void CreateText (string txt){
		// Each row is a clone of the textlog template, parented under Content after cloning.
		GameObject t = Instantiate (textlog.gameObject);
		t.transform.SetParent (Content.transform);
		// Scale is set after SetParent so the row gets the intended size under Content.
		t.transform.localScale = new Vector3(1,1,0);
		t.GetComponent<Text> ().text = txt;

	}

	public void DestoyText(){
		for (int i = 0; i < Content.transform.childCount; i ++) {
			// Destroy takes effect at the end of the frame, so childCount does not shrink during
			// the loop and every child is reached.
			Destroy (Content.transform.GetChild (i).gameObject);
		}


	}
}
