/*
 * Initializes the ads service. LodGame shows an ad, then loads the tutorial scene on the first run
 * and the game scene afterwards.
 */
using UnityEngine;
using UnityEngine.Advertisements;
public class LevelLoud : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Advertisement.Initialize("YOUR_GAME_ID");
	}

	public void LodGame(){
		// GetInt returns 0 for an unset key, so only the first run goes to Learn, and it stores 1
		// for later runs.
		if (PlayerPrefs.GetInt ("First") == 0) {
			Advertisement.Show();
			PlayerPrefs.SetInt ("First", 1);
			Application.LoadLevel ("Learn");

		} else {

			Advertisement.Show();
			Application.LoadLevel ("game");
		}
	}
}
