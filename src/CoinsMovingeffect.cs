/*
 * On start, tilts its object a further 10 degrees on z, then loops it with iTween ping-pong:
 * rotating to z -3 and back, and scaling to 1.25 and back over 0.7 s each way.
 */
using UnityEngine;

public class CoinsMovingeffect : MonoBehaviour {

	// Use this for initialization
	void Start () {

		gameObject.transform.Rotate (new Vector3 (0, 0, 10));
		iTween.RotateTo(gameObject, iTween.Hash ("z", -3f, "loopType", iTween.LoopType.pingPong,
			"speed", 45f, "easeType", iTween.EaseType.linear));  
		iTween.ScaleTo (gameObject, 
			iTween.Hash ("x", 1.25f, "y", 1.25f,"loopType",iTween.LoopType.pingPong, "time", 0.7f, "easeType", iTween.EaseType.linear));
	}
	void myFunc(){
		Debug.Log ("My Func Called");
	}
}
