/*
 * Turns plates into bones. When any collider enters the trigger of an object named plate1 to
 * plate4, the matching bone is shown and the plate destroys itself, so each plate reacts once.
 */
using UnityEngine;
using UnityEngine.UI;
public class CollisionScriptForBone : MonoBehaviour {

	private string ExtraTag;

	public GameObject levelManager;
	public GameObject bloodPressurMachine;
	public GameObject arrow;
	public GameObject bone1;
	public GameObject bone2;
	public GameObject bone3;
	public GameObject bone4;
	public GameObject Plate;
	public GameObject timer;


	// Use this for initialization
	void Start () {

		ExtraTag = "ExtraTag";

	}



	/// <summary>
	/// The entering collider is not checked, so only this object's own name decides which bone
	/// appears.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		Debug.Log ("Trigger this obj " + this.gameObject.name);
		Debug.Log ("Trigger other obj" + other.gameObject.name);
		arrow.SetActive (false);


		if (this.gameObject.name == "plate1") {
			bone1.SetActive (true);
			Destroy (this.gameObject);
		}

		if (this.gameObject.name == "plate2") {
			bone2.SetActive (true);
			Destroy (this.gameObject);
		}

		if (this.gameObject.name == "plate3") {
			bone3.SetActive (true);
			Destroy (this.gameObject);
		}

		if (this.gameObject.name == "plate4") {

			Debug.Log ("Triggerkkkkkkkkkk ");
			bone4.SetActive (true);
			Destroy (this.gameObject);
		}

		}



	void moveDownAngioplasty()
	{


	}

	void moveTools()
	{
		// Forwards to moveTools on the levelManager2 component of levelManager.
		levelManager.GetComponent<levelManager2> ().moveTools ();

	}


	// Update is called once per frame
	void Update () {
	

	}



}
