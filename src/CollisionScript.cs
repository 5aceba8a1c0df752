/*
 * Sits on a drop target and reacts when a dragged tool enters it, pairing target and tool by
 * object name. Each match strips the tool's drag component, parks or hides it, plays effects and
 * calls levelManager1. Tools 1, 2, 3 and 6 also bump the shared AppConstants.toolsNum. Delayed
 * calls to moveTools read that counter later to retire the used tool and unlock the next one. Tool
 * 7 starts a light sequence that ends the level.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CollisionScript : MonoBehaviour
{
	string ExtraTag;
	public GameObject levelManager;
	public GameObject bloodPressurMachine;
	public GameObject arrow;
	public GameObject timer;
	int count;
	public GameObject[] Lights;

	void Start ()
	{

		ExtraTag = "ExtraTag";
		count = 0;
	}

	void OnTriggerEnter (Collider other)
	{
		Debug.Log ("Trigger " + this.gameObject.name);
		Debug.Log ("Trigger other" + other.name);
		// The arrow hides on any trigger entry, even one that matches none of the tools below.
		arrow.SetActive (false);
		if (this.gameObject.name == "tool1Dect" && other.name == "tool1") {
			// moveTools reads this counter when the Invoke fires, not now, so its value at that
			// moment decides what moves.
			AppConstants.toolsNum++;
			//kill the drag stuff
			Destroy (other.gameObject.GetComponent<IEventSystemItemDrag> ());
			other.gameObject.transform.localPosition = new Vector3 (36, 291, -100);
			other.gameObject.transform.GetChild (0).GetComponent<ParticleSystem> ().Play ();
			// Invoke finds the method by name, so renaming moveTools, hidemytimer or
			// moveDownAngioplasty silently stops these delayed calls.
			Invoke ("moveTools", 4f);
			levelManager.GetComponent<levelManager1> ().showParticals ();
		}
		if (this.gameObject.name == "tool2Dect" && other.name == "tool2") {
			AppConstants.toolsNum++;
			Destroy (other.gameObject.GetComponent<IEventSystemItemDrag> ());
			other.gameObject.transform.localPosition = new Vector3 (162, -141, -100);
			levelManager.GetComponent<levelManager1> ().moveInHeartBeatReader ();
			levelManager.GetComponent<levelManager1> ().moveOutHeartBeatReader ();

			Invoke ("moveTools", 5f);
			levelManager.GetComponent<levelManager1> ().showParticals ();
		}
		if (this.gameObject.name == "tool3Dect" && other.name == "tool3") {
			Destroy (other.gameObject.GetComponent<IEventSystemItemDrag> ());
			bloodPressurMachine.SetActive (true);
			other.gameObject.SetActive (false);
			levelManager.GetComponent<levelManager1> ().showParticals ();
			AppConstants.toolsNum++;
		}
		// Tool 4 is matched by the tool1Dect target, not by one of its own. It is placed, then
		// moved up to y 167 and shrunk to zero over 0.5 s, while the timer shows for 5 s.
		if (this.gameObject.name == "tool1Dect" && other.name == "tool4") {
			Destroy (other.gameObject.GetComponent<IEventSystemItemDrag> ());
			other.gameObject.transform.localPosition = new Vector3 (2899, 70, -100);
			timer.SetActive (true);
			iTween.MoveTo (other.gameObject, iTween.Hash ("x", 2899, "y", 167f, "time", .5f, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo(other.gameObject, iTween.Hash("x", 0, "y", 0f, "time", .5f, "easetype", iTween.EaseType.linear));
			Invoke ("moveTools", 5f);
			Invoke("hidemytimer",5f);
			levelManager.GetComponent<levelManager1> ().showParticals ();
		}


		if (this.gameObject.name == "tool4Dect" && other.name == "tool5") {
			Destroy (other.gameObject.GetComponent<IEventSystemItemDrag> ());
			other.gameObject.transform.localPosition = new Vector3 (3823, -312, -100);
			iTween.MoveTo(other.gameObject,iTween.Hash("x",3823,"y",-243f,"time",0.5f,"easetype",iTween.EaseType.linear));
			levelManager.GetComponent<levelManager1> ().showParticals ();
			Invoke("moveDownAngioplasty",1.5f);
		}

		if (this.gameObject.name == "tool6Dect" && other.name == "tool6") {
			AppConstants.toolsNum++;
			Destroy (other.gameObject.GetComponent<IEventSystemItemDrag> ());
			other.gameObject.transform.localPosition = new Vector3 (62, 318, -100);
			other.gameObject.GetComponent<thermaMeter> ().enabled=true;
			levelManager.GetComponent<levelManager1> ().showParticals ();
		}

		if (this.gameObject.name == "tool7Dect" && other.name == "tool7") {
			Destroy (other.gameObject.GetComponent<IEventSystemItemDrag> ());
			other.gameObject.transform.localPosition=new Vector3(164,724,-100);
			StartCoroutine (setLight ());
			Debug.Log("Enter tool 7 point");
		}




	}
	void hidemytimer(){
		timer.SetActive (false);
	}
	void moveDownAngioplasty(){
		levelManager.GetComponent<levelManager1>().moveAngioplasty();
	}

	void moveTools ()
	{
		Debug.Log ("Move tools called. ");
		// With toolsNum at 1, the face switches expression and tool 0 is swapped for its dummy,
		// which slides to (-428.4, -930.5). Tool 1 also gets its drag and scale scripts. At 2, the
		// same happens one slot on. Any other count does nothing, so the call scheduled by tool 4
		// acts only if the counter stands at 1 or 2 when it fires.
		if (AppConstants.toolsNum == 1) {
			Debug.Log ("tools value : " + AppConstants.toolsNum);
			iTween.MoveTo (levelManager.GetComponent<levelManager1> ().Tools [0],
				iTween.Hash ("x", -428.4, "y", -930.5498, "delay", .0f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
			levelManager.GetComponent<levelManager1> ().mouthExpression [0].SetActive (false);
			levelManager.GetComponent<levelManager1> ().mouthExpression [1].SetActive (true); 
			levelManager.GetComponent<levelManager1> ().Tools [1].GetComponent<Z.DragableItem> ().enabled = true;
			levelManager.GetComponent<levelManager1> ().Tools [1].GetComponent<ScaleEffectScript> ().enabled = true;
			levelManager.GetComponent<levelManager1> ().Tools [0].SetActive (false);
			levelManager.GetComponent<levelManager1> ().DummyTools [0].SetActive (true);
			iTween.MoveTo (levelManager.GetComponent<levelManager1> ().DummyTools [0],
				iTween.Hash ("x", -428.4, "y", -930.5498, "delay", .0f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
		}
		if (AppConstants.toolsNum == 2) {
			Debug.Log ("tools value : " + AppConstants.toolsNum);
			iTween.MoveTo (levelManager.GetComponent<levelManager1> ().Tools [1],
				iTween.Hash ("x", -123, "y", -1050, "delay", .0f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
			levelManager.GetComponent<levelManager1> ().Tools [2].GetComponent<Z.DragableItem> ().enabled = true;
			levelManager.GetComponent<levelManager1> ().Tools [2].GetComponent<ScaleEffectScript> ().enabled = true;
			levelManager.GetComponent<levelManager1> ().Tools [1].SetActive (false);
			levelManager.GetComponent<levelManager1> ().DummyTools [1].SetActive (true);
			iTween.MoveTo (levelManager.GetComponent<levelManager1> ().DummyTools [1],
				iTween.Hash ("x", -171.3, "y", -998.3, "delay", .0f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
		}
	}
	IEnumerator setLight ()
	{
		// Runs only while AppConstants.level_Complete is set. Otherwise the sequence ends here and
		// is not retried.
		if(AppConstants.level_Complete )
		{
		// Passes with count 0 to 4 each flash Lights[0] for 1 s followed by a 2 s gap, giving five
		// flashes over 15 s. From count 5 on, Lights[1] turns on and stays on.
		if (count < 5) {
			Lights [0].SetActive (true);

			yield return new WaitForSeconds (1f);

			Lights [0].SetActive (false);
			yield return new WaitForSeconds (2f);
		} else {
			Lights [1].SetActive (true);

		}
		// Each pass starts the next one until count reaches 6. The pass that finds count at 6 is
		// the one that calls moveDownlevelComplate, once.
		if (count != 6) {
			count++;
			Debug.Log ("Count : " + count);

			StartCoroutine (setLight ()); 
		}
		else {
			levelManager.GetComponent<levelManager1> ().moveDownlevelComplate ();
		}}

	}
}
