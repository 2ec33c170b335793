using UnityEngine;

public class ArrowTrigger : MonoBehaviour {

	public Collider2D point;
	Collider2D coli;
	float sec;

	// Use this for initialization
	void Start () {
		coli = GetComponent<Collider2D>();
	}
	
	// Update is called once per frame
	void Update () {
		// Counting runs only while this collider is enabled.
		if (coli.enabled) {
			sec += Time.deltaTime;
			// The parent is told the trigger is false once 0.1 s pass with no new entry, since
			// every entry resets the timer.
			if (sec >= 0.1f) {
				transform.parent.GetComponent<RedDoor>().TrigerFalse();
				sec = 0f;
			}
		}
	}

	void OnTriggerEnter2D(Collider2D col){
		sec = 0f;
		// Needs a RedDoor component on the direct parent.
		transform.parent.GetComponent<RedDoor>().TrigerTrue();

	
	}
}
