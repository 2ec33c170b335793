/*
 * Marks which event a door tile shows: all five flags are cleared, then the one matching the child
 * Image's sprite name is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class eventdoor : MonoBehaviour {
	public bool blood;
	public bool blue;
	public bool red;
	public bool snake;
	public bool wood;
	// Use this for initialization
	public void Start () 
	{
		blood = false;
	    blue = false;
		red =  false;
		snake= false;
		wood = false;

				// Needs a child named Image with an Image component and a sprite; an unlisted
				// sprite name leaves every flag false.
				string imageName = transform.FindChild ("Image").GetComponent<Image> ().sprite.name;
				
				switch (imageName)
				{
				case("EventBlood"):
		{
			
			blood = true;
			break;
		}
				case("EventBlueDoor"):
					
					{
						
						blue = true;

						break;
					}
					
				case("EventRedDoor"):
					
					{
						
						red = true;
						break;
					}
				case("EventSnake"):
					
					{
						
						snake = true;
						break;
					}
				case("EventWoodDoor"):
					
					{
						
						wood = true;
						break;
					}
					
					
				}
		
	}
	
	// Update is called once per frame
	void Update () 
	{

	}
}
