using UnityEngine;

public class HairDetecterScript : MonoBehaviour {


	private int hairCounter;
	public GameObject hair;
	public GameObject Trimmer;
	public GameObject Particles;

	private bool hairDestroy;

	// Use this for initialization
	void Start () {
	
		hairCounter = 0;
		hairDestroy = false;
	
	}
	void OnTriggerEnter(Collider other)
	{
		// Each hair shaved raises the counter by one; the level advances once it reaches 15.
		if (other.gameObject.tag == "hair") 
		{
			Destroy (other.gameObject);
			Debug.Log ("Destroy Game object. : " + hairCounter);
			hairCounter++;
			Debug.Log ("Hair Counter : " + hairCounter);
			AppConstants.handPointer = true;
		}
		if (other.gameObject.tag == "Character") 
		{
			Particles.SetActive (true);

		}
		
	}
	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Character") 
		{
			Particles.SetActive (false);
		}
	}

	// Update is called once per frame
	void Update () {
	
		// The flag makes this run once; at 15 hairs or more the hair group is removed and scene
		// index 4 is loaded.
		if (hairCounter >= 15 && !hairDestroy) 
		{
			Debug.Log ("Destroy Hair.");
			Destroy (hair);
			Application.LoadLevel(4);
			hairDestroy = true;
		} 
		else if(hairDestroy)
		{
		}
	
	}
}
