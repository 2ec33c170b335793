/*
 * Runs the tutorial scene. Start blocks key movement and shows the Move page, and ExitMove then
 * ExitWorld step to the Panels group. After that, each Panel call hides the numbered child just
 * shown, shows the next one and sets its caption. After the last page the exit object appears, and
 * exite loads the "game" scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class LearnScript : MonoBehaviour {

	public GameObject Move;
	public GameObject World;
	public GameObject Panels;
	public GameObject exit;
	public Text txt;
	private int index;
	
	void Start () {
		// Starting at 1 means the first Panel call gives 2, hiding child "1" and showing child
		// "2".
		index = 1;
		ButMove.StopKeyMove = true;
		Move.SetActive (true);
		}
	
	public void ExitMove(){
	Move.SetActive (false);
	World.SetActive(true);
	}
	public void ExitWorld(){
		World.SetActive(false);
		Panels.SetActive (true);
	}
	public void Panel(){
		// Example: the third call gives 4, hiding "3" and showing "4". Children are looked up by
		// their names "1" to "8". Calls past 9 match no case and do nothing.
		index++;
		switch(index)
		{
		case 2:
			Panels.transform.FindChild ((index - 1).ToString ()).gameObject.SetActive (false);
			Panels.transform.FindChild (index.ToString ()).gameObject.SetActive (true);
			txt.text="This is a force that affects the probability of hitting the monster"; 
			break;
		case 3:
			Panels.transform.FindChild ((index - 1).ToString ()).gameObject.SetActive (false);
			Panels.transform.FindChild (index.ToString ()).gameObject.SetActive (true);
			txt.text="It's agility, it affects the probability of parrying a monster hit"; 
			break;
		case 4:
			Panels.transform.FindChild ((index - 1).ToString ()).gameObject.SetActive (false);
			Panels.transform.FindChild (index.ToString ()).gameObject.SetActive (true);
			txt.text="This armor reduces monster damage"; 
			break;
		case 5:
			Panels.transform.FindChild ((index - 1).ToString ()).gameObject.SetActive (false);
			Panels.transform.FindChild (index.ToString ()).gameObject.SetActive (true);
			txt.text="This is your maximum white damage"; 
			break;
		case 6:
			Panels.transform.FindChild ((index - 1).ToString ()).gameObject.SetActive (false);
			Panels.transform.FindChild (index.ToString ()).gameObject.SetActive (true);
			txt.text="This is your gold, for shopping in the store"; 
			break;
		case 7:
			Panels.transform.FindChild ((index - 1).ToString ()).gameObject.SetActive (false);
			Panels.transform.FindChild (index.ToString ()).gameObject.SetActive (true);
			txt.text="This is a button for viewing all the actions in the game"; 
			break;
		case 8:
			Panels.transform.FindChild ((index - 1).ToString ()).gameObject.SetActive (false);
			Panels.transform.FindChild (index.ToString ()).gameObject.SetActive (true);
			txt.text="Panel on which you can read the description of the cell when you click on it"; 
			break;
		case 9:
			Panels.SetActive(false);
			exit.SetActive(true);
			break;
		}
	}
	public void exite(){

		Application.LoadLevel ("game");
	}

}
