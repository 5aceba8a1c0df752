/*
 * Drives a level-selection screen. At Start it reads the stored unlock count for the character
 * chosen in GameManager, enables that many LevelN buttons and hides each one's first child. The
 * paging buttons slide the selection panel 720 local units across three pages with iTween. Each
 * press disables a Button until the tween's oncomplete calls enablebtns. Level buttons store the
 * chosen level in GameManager and load its scene, and the other buttons load fixed scenes.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectionScene : MonoBehaviour {


	SpriteHandler spritehandler;

	float startXPosition = 0;

	bool isTopLane;

	int unlockLevels;

	int totalLevels = 5;

	/// <summary>
	/// Runs from 1 to 3, set to 1 in Start. btnBack raises it and btnforword lowers it, and the
	/// arrow visibility follows it.
	/// </summary>
	int currentPage;


	public GameObject selection;
	Vector2[] levelsPos;

	public GameObject Next_btn;
	public GameObject Prev_btn;

	// Use this for initialization
	void Start () {
		currentPage = 1;
		print ("levelssssssss" + unlockLevels);
		Next_btn.GetComponent<Image> ().color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
		// On page 1 the Prev arrow is only made transparent (alpha 0), and its Button stays
		// enabled.
		Prev_btn.GetComponent<Image> ().color = new Color (1.0f, 1.0f, 1.0f, 0.0f);

		initializeUI ();

		if (PlayerPrefsX.GetBool ("REMOVEADS_LOCKED", true)) {
			
		}
	}

	/// <summary>
	/// Picks the PlayerPrefs key from charectorSeletion 1 to 4; any other value leaves unlockLevels
	/// at 0. GetInt returns 0 for a missing key, so then no button is unlocked.
	/// </summary>
	void initializeUI(){
			if (GameManager.Instance.charectorSeletion == 1) {
				unlockLevels = PlayerPrefs.GetInt ("CURRENT_LEVEL1");
			Debug.Log ("Unlock Levels in level 1 == " + PlayerPrefs.GetInt ("CURRENT_LEVEL1"));
			print ("levelssssssss" + unlockLevels);
			}
			if (GameManager.Instance.charectorSeletion == 2) {

			
			unlockLevels = PlayerPrefs.GetInt ("CURRENT_LEVEL2");
			Debug.Log ("Unlock Levels in level 2 == " + PlayerPrefs.GetInt ("CURRENT_LEVEL2"));
			print ("levelssssssss" + unlockLevels);
		    }
			if (GameManager.Instance.charectorSeletion == 3) {
			
			
			unlockLevels = PlayerPrefs.GetInt ("CURRENT_LEVEL3");
			Debug.Log ("Unlock Levels in level 3 == " + PlayerPrefs.GetInt ("CURRENT_LEVEL3"));
			}
			
			if (GameManager.Instance.charectorSeletion == 4) {
			
			
			unlockLevels = PlayerPrefs.GetInt ("CURRENT_LEVEL4");
			Debug.Log ("Unlock Levels in level 4 == " + PlayerPrefs.GetInt ("CURRENT_LEVEL4"));
			}
		print ("levelssssssss" + unlockLevels);
			// Each i needs a scene object named "Level" plus i; for example, an unlockLevels of 3
			// enables Level1 to Level3.
			for (int i = 1; i <= unlockLevels; i++) {
				GameObject.Find ("Level" + i).GetComponent<Button> ().enabled = true;
				GameObject.Find ("Level" + i).transform.GetChild (0).gameObject.SetActive (false);
				Debug.Log("Unlock Level Values : " + unlockLevels);
					}

	}
	/// <summary>
	/// Levels 1 to 5 each open build scene num + 2.
	/// </summary>
	public void levelSelected(int num){

		// A num outside 1 to 5 matches no branch, so currentlevel and the scene stay unchanged.
		if (num == 1) {
			GameManager.Instance.currentlevel=num;
			Application.LoadLevel(3);
		}
		if (num == 2) {
			GameManager.Instance.currentlevel=num;
			Application.LoadLevel(4);
		}
		if (num == 3) {
			GameManager.Instance.currentlevel=num;
			Application.LoadLevel(5);
		}
		if (num == 4) {
			GameManager.Instance.currentlevel=num;
			Application.LoadLevel(6);
		}
		if (num == 5) {
			GameManager.Instance.currentlevel=num;
			Application.LoadLevel(7);
		}

	}
	public void btnBack(){
		Debug.Log ("hi.......");
		// From page 2, one press reaches page 3, hides Next and slides the panel 720 units left of
		// its current x.
		if (currentPage < 3) {
			Debug.Log ("hi how are u.......");
			currentPage++;
			Prev_btn.GetComponent<Image> ().color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
			if (currentPage == 3) {
				Next_btn.GetComponent<Image> ().color = new Color (1.0f, 1.0f, 1.0f, 0.0f);
			}
			Next_btn.GetComponent<Button> ().enabled = false;
			// The move starts from the panel's present x, so keeping Next disabled until
			// enablebtns runs stops a second press from stacking offsets mid-tween.
			iTween.MoveTo (
				selection, 
				iTween.Hash (
					"x", selection.transform.localPosition.x-720, 
					"islocal", true,
					"time", 1.0f, 
					"easetype", iTween.EaseType.easeOutElastic,
					"oncomplete", "enablebtns", 
					"oncompletetarget", gameObject));
		}
	}
	public void btnforword(){

			// This mirrors btnBack: it goes back a page, slides the panel right and hides Prev on
			// reaching page 1.
			if (currentPage > 1) {
				Next_btn.GetComponent<Image> ().color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
				currentPage--;
				if (currentPage == 1) {
				Prev_btn.GetComponent<Image> ().color = new Color (1.0f, 1.0f, 1.0f, 0.0f);
				}
				Prev_btn.GetComponent<Button> ().enabled = false;
				iTween.MoveTo (
				selection, 
				iTween.Hash (
					"x", selection.transform.localPosition.x + 720, 
					"islocal", true,
					"time", 1.0f, 
					"easetype", iTween.EaseType.easeOutElastic,
					"oncomplete", "enablebtns", 
					"oncompletetarget", gameObject));
			}


		}

	/// <summary>
	/// iTween calls this by name from oncomplete, so renaming it leaves both Buttons disabled.
	/// </summary>
	void enablebtns(){
		Prev_btn.GetComponent<Button> ().enabled = true;
		Next_btn.GetComponent<Button> ().enabled = true;


	}

	public void storeBtnPressed()

	{

		// Scenes 0, 2 and 3 to 7 are build-settings indices.
		Application.LoadLevel(2);

	}

	public void mainMenuBtnPressed()

	{

		Application.LoadLevel(0);

	}
	
	
	

	
}
