/*
 * Handles triggers on the detector zones of a surgery scene: this detector's own object name,
 * together with the name of the object entering it, picks the step. An accepted tool loses its
 * drag component so it stays where it is. It is then parked at a fixed local spot and handed to
 * levelManager2, which animates it and shows particles. The tissue step instead fades images over
 * repeated entries before it advances, and the spinal patch step ends the level.
 */
using UnityEngine;

public class CollisionScriptForNeck : MonoBehaviour
{
	private string ExtraTag;
	public GameObject levelManager;
	public GameObject bloodPressurMachine;
	public GameObject arrow;
	public GameObject cut1,cut2, cut3;
	public GameObject timer;
	public int vaneCount;


	void Start ()
	{
		ExtraTag = "ExtraTag";
	}
	
	void OnTriggerEnter (Collider other)
	{
		Debug.Log ("Trigger " + gameObject.name);
		Debug.Log ("Trigger other" + other.gameObject.name);
		// The guide arrow is hidden on every entry, whether or not a pair below matches.
		arrow.SetActive (false);

		if (gameObject.name == "tool1Dect" && other.name == "operationTool1") {
			
			Debug.Log ("Tool 1 Detect.");
			Destroy (other.gameObject.GetComponent<IEventSystemItemDrag> ());
			other.gameObject.transform.localPosition = new Vector3 (110, 170, -100);
			levelManager.GetComponent<levelManager2> ().moveMakerDown (other.gameObject);
			levelManager.GetComponent<levelManager2> ().showParticals ();
		}
		if (gameObject.name == "tool1Dect" && other.name == "operationTool2") {
			
			Debug.Log ("Tool 1 Detect.");
			Destroy (other.gameObject.GetComponent<IEventSystemItemDrag> ());
			// operationTool2 is parked at (1380, 61); tools 1 and 3 share (110, 170).
			other.gameObject.transform.localPosition = new Vector3 (1380, 61, -100);
			levelManager.GetComponent<levelManager2> ().moveMakerDown (other.gameObject);
			levelManager.GetComponent<levelManager2> ().showParticals ();

		}
		if (gameObject.name == "tool1Dect" && other.name == "operationTool3") {
			
			Destroy (other.gameObject.GetComponent<IEventSystemItemDrag> ());
			other.gameObject.transform.localPosition = new Vector3 (110, 170, -100);
			levelManager.GetComponent<levelManager2> ().moveMakerDown (other.gameObject);
			levelManager.GetComponent<levelManager2> ().showParticals ();
		}
		if (gameObject.name == "tool2Dect" && other.name == "tissue") {
			// Each entry of the tissue raises the alpha of its first child's image by 0.1 and
			// resets its colour to white. The same entry lowers the scene's "cutwithBlood" image
			// by 0.1 and raises "cut" by 0.1. From alpha 0 it takes about ten entries to reach 1,
			// and only an entry that finds alpha already at 1 or more takes the else branch.
			if (other.transform.GetChild (0).GetComponent<UnityEngine.UI.Image> ().color.a < 1) {
				other.transform.GetChild (0).GetComponent<UnityEngine.UI.Image> ().color = new Color (1, 1, 1, other.transform.GetChild (0).GetComponent<UnityEngine.UI.Image> ().color.a + 0.1f);
				GameObject.Find ("cutwithBlood").GetComponent<UnityEngine.UI.Image> ().color = new Color (1, 1, 1, GameObject.Find ("cutwithBlood").GetComponent<UnityEngine.UI.Image> ().color.a - 0.1f);
				GameObject.Find ("cut").GetComponent<UnityEngine.UI.Image> ().color = new Color (1, 1, 1, GameObject.Find ("cut").GetComponent<UnityEngine.UI.Image> ().color.a + 0.1f);
			} else {
				Destroy (other.gameObject.GetComponent<IEventSystemItemDrag> ());
				levelManager.GetComponent<levelManager2> ().movedownSpin ();
				levelManager.GetComponent<levelManager2> ().moveOperationTools ();
				levelManager.GetComponent<levelManager2> ().showParticals ();
			}
		
		}
		if (gameObject.name == "SpinalPatchDtect" && other.name == "SpinalPatch") {

			Destroy (other.gameObject.GetComponent<IEventSystemItemDrag> ());
			// Without "islocal", iTween moves the patch to world x 129, y 460, starting after 1 s
			// and taking 0.7 s. Meanwhile levelComplete runs as a coroutine started on this
			// component.
			iTween.MoveTo (other.gameObject, iTween.Hash ("x", 129f, "y", 460f, "delay", 1.0f, "time", 0.7f, "easetype", iTween.EaseType.linear)); 
			StartCoroutine (levelManager.GetComponent<levelManager2> ().levelComplete ());
		}

	}
	void moveDownAngioplasty ()
	{
		

	}
	void moveTools ()
	{
		levelManager.GetComponent<levelManager2> ().moveTools ();
		
	}
	// Update is called once per frame
	void Update ()
	{
		
	}
}
