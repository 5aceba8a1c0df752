using UnityEngine;

public class ringrotation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// 10 times 10 gives 100 degrees per second about z, independent of frame rate.
		transform.Rotate(0f,0f,10f*Time.deltaTime*10f);
	}
}
