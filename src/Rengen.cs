using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pickup whose effect is chosen by its image sprite's name.
/// </summary>
public class Rengen : MonoBehaviour {

	public string Ren;
	public bool AntiBaf;
	public bool AntiPois;

	// Use this for initialization
	public void Start () {
		Ren = string.Empty;
		AntiBaf = false;
		AntiPois = false;
		string sprite = transform.FindChild ("Image").GetComponent<Image> ().sprite.name;
		switch(sprite){
		case "Health":
				// Heals between 5 and 50, since the int maximum is excluded. Other sprites leave
				// Ren empty.
				Ren = UnityEngine.Random.Range (5,51).ToString();
			break;
		case "HealthAntiBaf":
				AntiBaf = true;
			break;
		case "HealthPousion":
				AntiPois = true;
			break;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
