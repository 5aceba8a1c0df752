/*
 * Handles the drop targets of this level. The detector and tool names chosen on trigger entry
 * decide which step runs. Each step takes the drag component off the tool, snaps the tool to fixed
 * local coordinates and triggers its effect. Delayed steps are started by Invoke with a method
 * name and reach the levelManager5 component on levelManager.
 */
using UnityEngine;
using UnityEngine.UI;
public class CollisionScript5 : MonoBehaviour {

	private string ExtraTag;

	public GameObject levelManager;
	public GameObject bloodPressurMachine;
	public GameObject arrow;
	public GameObject timer;


	// Use this for initialization
	void Start () {

		ExtraTag = "ExtraTag";


	}

	/// <summary>
	/// Because every tested name pair is distinct, one entry runs at most one block; other pairs
	/// only hide the arrow and log the names.
	/// </summary>
	void OnTriggerEnter(Collider other) {


		Debug.Log ("Trigger " + this.gameObject.name);
		Debug.Log ("Trigger other" + other.gameObject.name);
		arrow.SetActive (false);


		if (this.gameObject.name == "tool1Dect" && other.name == "tool1") {


			Destroy(other.gameObject.GetComponent<IEventSystemItemDrag>());
			other.gameObject.transform.localPosition = new Vector3 (46, 112, -100);
			other.gameObject.transform.GetChild(0).GetComponent<ParticleSystem>().Play();
			// The 4 s wait leaves time for the particle system just started on the tool's first
			// child.
			Invoke ("moveTools", 4f);
		}


		if (this.gameObject.name == "tool2Dect" && other.name == "tool2") {
			Destroy(other.gameObject.GetComponent<IEventSystemItemDrag>());
			other.gameObject.transform.localPosition = new Vector3 (754, -216, -100);
			levelManager.GetComponent<levelManager5>().moveInHeartBeatReader();
			levelManager.GetComponent<levelManager5>().moveOutHeartBeatReader();
			Invoke ("moveTools", 5f);

		}

		if (this.gameObject.name == "tool3Dect" && other.name == "tool3") {
			Destroy(other.gameObject.GetComponent<IEventSystemItemDrag>());
			bloodPressurMachine.SetActive (true);
			// Deactivating the tool ends its part here; no delayed moveTools is scheduled for this
			// step.
			other.gameObject.SetActive (false);
		}

		if (this.gameObject.name == "tool1Dect" && other.name == "tool4") {
			Destroy(other.gameObject.GetComponent<IEventSystemItemDrag>());
			other.gameObject.transform.localPosition = new Vector3 (2899, 70, -100);
			timer.SetActive (true);
			iTween.MoveTo (other.gameObject, iTween.Hash ("x", 2899, "y", 167f, "time", 0.5f, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo(other.gameObject,iTween.Hash("x",0,"y",0.0f,"time",0.5f,"easetype", iTween.EaseType.linear));
			// During the 0.5 s tweens the tool moves to y 167 and its x and y scale shrink to 0,
			// then moveTools follows at 5 s.
			Invoke ("moveTools", 5f);
		}


		if (this.gameObject.name == "tool4Dect" && other.name == "tool5") {
			Destroy(other.gameObject.GetComponent<IEventSystemItemDrag>());
			other.gameObject.transform.localPosition = new Vector3 (3823, -312, -100);

			iTween.MoveTo (other.gameObject, iTween.Hash ("x", 3823, "y", -243f, "time", 0.5f, "easetype", iTween.EaseType.linear));
			// moveDownAngioplasty runs 1.5 s after entry, once the 0.5 s move toward y -243 is
			// done.
			Invoke ("moveDownAngioplasty", 1.5f);

		}

		if (this.gameObject.name == "tool6Dect" && other.name == "tool6") {
			Destroy(other.gameObject.GetComponent<IEventSystemItemDrag>());
			other.gameObject.transform.localPosition = new Vector3 (2010, 532, -100);

			// The thermaMeter component on the tool is switched on only after the tool has been
			// placed.
			other.gameObject.GetComponent<thermaMeter> ().enabled = true;

		}

	}
	void moveDownAngioplasty()
	{
		levelManager.GetComponent<levelManager5> ().moveAngioplasty ();

	}

	void moveTools()
	{
		levelManager.GetComponent<levelManager5> ().moveTools ();

	}


	// Update is called once per frame
	void Update () {
	

	}



}
