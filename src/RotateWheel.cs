using UnityEngine;

public class RotateWheel : MonoBehaviour {
	// Use this for initialization
	void Start ()
    {
        // The speed setting replaces time: 300 degrees at 400 per second gives a 0.75 s pass,
        // repeated forever.
        iTween.RotateBy(this.gameObject, iTween.Hash("z", -300f, "loopType", iTween.LoopType.loop, "speed", 400f, "easeType", iTween.EaseType.linear));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
