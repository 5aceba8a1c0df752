using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Script that is attached to tool detection in level 2 is used for collision detection.
/// </summary>
public class CollisionScript2 : MonoBehaviour {


	private string ExtraTag;
	public GameObject levelManager;
	public GameObject bloodPressurMachine;
	public GameObject operation;
	public GameObject arrow;
	public GameObject timer;


	// Use this for initialization
	void Start () {
	
		// used for extra tag
		ExtraTag = "ExtraTag";

	}




	/// <summary>
	/// Raises the trigger enter event used for collision detection.
	/// </summary>
	/// <param name="other">Other.</param>
	void OnTriggerEnter(Collider other) {

		// for first tool we have to hide progress bar
		arrow.SetActive (false);

		// Each branch matches this detector's own name with the entering tool's name, so one
		// script serves every detector and a tool only reacts at its own target. The checks are
		// separate ifs, not else-ifs, so every pair that matches runs.
		if (this.gameObject.name == "tool1Dect" && other.name == "tool1") {

			// this part is used to disable object dragging
			Destroy(other.gameObject.GetComponent<IEventSystemItemDrag>());

			// Snap position is in the parent's local space. The z of -100 is shared by every
			// snapped tool.
			other.gameObject.transform.localPosition = new Vector3 (46, 112, -100);

			// particle system of the instrument is played
			other.gameObject.transform.GetChild(0).GetComponent<ParticleSystem>().Play();

			// move tools to initial poistion by 4 sec
			Invoke ("moveTools", 4f);

			// animation for tool shiner is played
			levelManager.GetComponent<levelManager2>().showParticals();

		}

		if (this.gameObject.name == "tool2Dect" && other.name == "tool2") {
			Destroy(other.gameObject.GetComponent<IEventSystemItemDrag>());

			other.gameObject.transform.localPosition = new Vector3 (754, -216, -100);

			// heart beat reader moves in
			levelManager.GetComponent<levelManager2> ().moveInHeartBeatReader ();
			// heart beat reader moves out
			levelManager.GetComponent<levelManager2> ().moveOutHeartBeatReader ();

			// The delay is one second longer than tool1's, which leaves time for the heart beat
			// reader to move in and back out before the tools reset.
			Invoke ("moveTools", 5f);

			// animation for tool shiner is played
			levelManager.GetComponent<levelManager2>().showParticals();

		}

		if (this.gameObject.name == "tool3Dect" && other.name == "tool3") {
			Destroy(other.gameObject.GetComponent<IEventSystemItemDrag>());
			// show blood pressure machine
			bloodPressurMachine.SetActive (true);
			// The tool is hidden here rather than snapped, because the blood pressure machine
			// takes its place.
			other.gameObject.SetActive (false);

			// animation for tool shiner is played
			levelManager.GetComponent<levelManager2>().showParticals();

		}

		// tool4 is handled by the same detector as tool1. The name pair alone decides which branch
		// runs.
		if (this.gameObject.name == "tool1Dect" && other.name == "tool4") {
			Destroy(other.gameObject.GetComponent<IEventSystemItemDrag>());
			other.gameObject.transform.localPosition = new Vector3 (2899, 70, -100);

			// enable timer
			timer.SetActive (true);

			// move the tool up and shrink it with iTween
			iTween.MoveTo (other.gameObject, iTween.Hash ("x", 2899, "y", 167f, "time", 0.5f, "easetype", iTween.EaseType.linear));
			// Scaling to zero over the same 0.5 s as the move makes the tool vanish as it rises.
			// It stays active but can't be seen.
			iTween.ScaleTo(other.gameObject,iTween.Hash("x",0,"y",0.0f,"time",0.5f,"easetype", iTween.EaseType.linear));


			// move tools to initial poistion by 5 sec
			Invoke ("moveTools", 5f);

			// animation for tool shiner is played
			levelManager.GetComponent<levelManager2>().showParticals();
		}

		if (this.gameObject.name == "tool4Dect" && other.name == "tool5") {
			Destroy(other.gameObject.GetComponent<IEventSystemItemDrag>());
			other.gameObject.transform.localPosition = new Vector3 (3707, 78, -100);

			// enable the button of the tool's child
			other.gameObject.transform.GetChild(0).gameObject.GetComponent<Button>().enabled = true;

			// enable the progress bar
			arrow.SetActive (true);
			// This moves the progress arrow on to the tool's button, which has just been enabled,
			// so the player knows to press it next.
			arrow.transform.localPosition = new Vector3 (161, 189, 0);

			// animation for tool shiner is played
			levelManager.GetComponent<levelManager2>().showParticals();

		}

		if (this.gameObject.name == "tool6Dect" && other.name == "tool6") {
			Destroy(other.gameObject.GetComponent<IEventSystemItemDrag>());
			other.gameObject.transform.localPosition = new Vector3 (2010, 532, -100);

			// enable  thermameter script
			other.gameObject.GetComponent<thermaMeter> ().enabled = true;

			// animation for tool shiner is played
			levelManager.GetComponent<levelManager2>().showParticals();
		}

		// The three operation tools share one detector. operationTool2 and operationTool3 snap to
		// the same point.
		if (this.gameObject.name == "operationToolDect" && other.name == "operationTool1") {
			Destroy(other.gameObject.GetComponent<IEventSystemItemDrag>());
			other.gameObject.transform.localPosition = new Vector3 (110, 170, -100);

			// move maker down
			levelManager.GetComponent<levelManager2>().moveMakerDown(other.gameObject);

			// tool shine animation
			levelManager.GetComponent<levelManager2>().showParticals();

		}

		if (this.gameObject.name == "operationToolDect" && other.name == "operationTool2") {
			Destroy(other.gameObject.GetComponent<IEventSystemItemDrag>());
			other.gameObject.transform.localPosition = new Vector3 (769, 170, -100);

			// move maker down
			levelManager.GetComponent<levelManager2>().moveMakerDown(other.gameObject);

			// tool shine animation
			levelManager.GetComponent<levelManager2>().showParticals();

		}


		if (this.gameObject.name == "operationToolDect" && other.name == "operationTool3") {

			Destroy(other.gameObject.GetComponent<IEventSystemItemDrag>());
			other.gameObject.transform.localPosition = new Vector3 (769, 170, -100);

			// move maker down
			levelManager.GetComponent<levelManager2>().moveMakerDown(other.gameObject);

			// tool shine animation
			levelManager.GetComponent<levelManager2>().showParticals();
		}




// operation situations
		if (this.gameObject.name == "tissueDetect" && other.name == "tissue") {

			// tissue and cut images are faded step by step
			if(other.transform.GetChild(0).GetComponent<Image>().color.a < 1)
			{
				// Each entry adds 0.1 alpha, so from 0 it takes about ten entries to reach 1.
				// Float steps may leave alpha just under 1, which costs one more pass.
				// cutwithBlood fades out while the cut fades in.
				other.transform.GetChild(0).GetComponent<Image>().color = new Color(1,1,1,other.transform.GetChild(0).GetComponent<Image>().color.a + 0.1f);
				GameObject.Find("cutwithBlood").GetComponent<Image>().color = new Color(1,1,1,GameObject.Find("cutwithBlood").GetComponent<Image>().color.a - 0.1f);
				GameObject.Find("cut").GetComponent<Image>().color = new Color(1,1,1,GameObject.Find("cut").GetComponent<Image>().color.a + 0.1f);
			}

			// when fading is finished, game continues
			else{
				// Dragging is removed only after the fade ends, so the player has to move the
				// tissue in and out of the detector again and again.
				Destroy (other.gameObject.GetComponent<IEventSystemItemDrag> ());
				// tools moves out
				levelManager.GetComponent<levelManager2>().moveOperationTools();

				// tool shine animation
				levelManager.GetComponent<levelManager2>().showParticals();
			}
		}

		// Any object tagged "ring" runs this script as well, so the branches below compare this
		// object's tag as well as names.
		if (this.gameObject.tag == "ring")
		{

			Debug.Log ("Trigger tag " + this.gameObject.tag);
			Debug.Log ("Trigger name " + this.gameObject.name);
			Debug.Log ("Trigger other name" + other.gameObject.tag);
		}

		// Each ring destroys itself after one hit, so the shared counter goes up once per ring.
		// The counter is static; levelManager2.Start sets it back to 0 when the level starts.
		if (this.gameObject.tag == "ring" && other.name == "operationTool5") {
			levelManager2.ringcounter++;
			Destroy (this.gameObject);

			arrow.transform.localPosition = new Vector3 (-38, -58, 0);

			// rotate the needle holder while rings are stitched
			other.gameObject.transform.GetChild (0).eulerAngles = new Vector3 (0, 0, -133f);
			// The holder is set at -133 and then turns back to -115 after 0.2 s, giving one short
			// stitching twitch per ring.
			iTween.RotateTo (other.gameObject.transform.GetChild (0).gameObject, iTween.Hash ("z", -115f, "delay", 0.2f, "time", 0.1f, "easetype", iTween.EaseType.linear));

			// The check is for exactly 7. The tool is released only once, when the seventh ring is
			// hit.
			if(levelManager2.ringcounter == 7)			
			{
				// animation for tool shiner is played
				levelManager.GetComponent<levelManager2> ().showParticals ();
	
				// move tools to out/bottom
				levelManager.GetComponent<levelManager2>().moveOperationTools();
			
				// disable dragging
				Destroy(other.gameObject.GetComponent<IEventSystemItemDrag> ());
				other.gameObject.transform.localPosition = new Vector3 (769, 170, -100);

				// Child index 4 of operation is taken as the next button. Reordering the children
				// of operation would enable a different object.
				operation.transform.GetChild(4).gameObject.GetComponent<Button>().enabled = true;
			}

		}


		// Here the whole tool is destroyed, not just its drag script, because it is not needed
		// after the surgery scene opens.
		if (this.gameObject.name == "machineDetect" && other.name == "operationTool4") {
			// make surgery scene active
			operation.SetActive(true);

			// move tools to bottom
			levelManager.GetComponent<levelManager2>().moveOperationTools();

			// destroy the tool
			Destroy (other.gameObject);

			// tool shine animation
			levelManager.GetComponent<levelManager2>().showParticals();
		}

		if (this.gameObject.name == "machineDetect" && other.name == "plateHeart") {
			Destroy (other.gameObject.GetComponent<IEventSystemItemDrag> ());
			other.gameObject.transform.localPosition = new Vector3 (0, 648, -100);
			other.gameObject.transform.localScale = new Vector3 (-1, 1, 1);
			other.gameObject.transform.eulerAngles = new Vector3 (0, 0, 0);
			// Reparenting after setting the local values keeps world space by default, so the
			// scale and position are not held as local values under operation.
			other.gameObject.transform.parent = operation.transform;
			// Sibling index 1 draws the heart plate just above the first child of operation.
			other.gameObject.transform.SetSiblingIndex (1);

			// move tools to bottom
			levelManager.GetComponent<levelManager2>().moveOperationTools();

			// tool shine animation
			levelManager.GetComponent<levelManager2>().showParticals();
		}

		if (this.gameObject.name == "machineDetect" && other.name == "plateRibs") {
			Destroy (other.gameObject.GetComponent<IEventSystemItemDrag> ());
			other.gameObject.transform.localPosition = new Vector3 (0, 591, -100);
			other.gameObject.transform.localScale = new Vector3 (-1, 1, 1);
			other.gameObject.transform.eulerAngles = new Vector3 (0, 0, 0);
			other.gameObject.transform.parent = operation.transform;

			// tool shine animation
			levelManager.GetComponent<levelManager2>().showParticals();

			// move tools to bottom
			levelManager.GetComponent<levelManager2>().moveOperationTools();

			// show stiches after moving tools
			Invoke ("showStiches", 2f);

		}

		// Needle rings share the "ring" tag with the operationTool5 rings. The other object's name
		// keeps the two counters apart.
		if (this.gameObject.tag == "ring" && other.name == "needle") {

			// counters for stiching are rings
			levelManager2.stichcounter ++;
			// The parent image becomes fully opaque to show that the stitch is done.
			this.gameObject.transform.parent.GetComponent<Image> ().color = new Color (1, 1, 1, 1);
			Destroy (this.gameObject);

			// Exactly 5 stitches finishes this step. The static counter starts again from 0 with
			// ringcounter.
			if (levelManager2.stichcounter == 5) {

				// move tools
				levelManager.GetComponent<levelManager2>().moveOperationTools();

				// tool shine animation
				levelManager.GetComponent<levelManager2>().showParticals();

				// disable dragging of needle
				Destroy(other.gameObject.GetComponent<IEventSystemItemDrag>());
			}
		}

		if (this.gameObject.name == "machineDetect" && other.name == "bandag") {
			Destroy(other.gameObject);

			// move tools
			levelManager.GetComponent<levelManager2>().moveOperationTools();

			// tool shine animation
			levelManager.GetComponent<levelManager2>().showParticals();
		}	



	}

	void moveDownAngioplasty()
	{
	}

	/// <summary>
	/// This wrapper exists so Invoke can call it by name. Renaming it would silently stop the
	/// delayed call.
	/// </summary>
	void moveTools()
	{
		levelManager.GetComponent<levelManager2> ().moveTools ();
	}

	/// <summary>
	/// Moves the tools to operation.
	/// </summary>
	void moveToolsOperation()
	{
		levelManager.GetComponent<levelManager2> ().moveOperationTools ();
	}

	void showStiches()
	{

	}


	void showbandagofBody()
	{

	}
		
	// Update is called once per frame
	void Update () {
	
	}



}
