/*
 * Start begins an endless 1 s elastic ping-pong tween of the object's x and y scale toward 75.
 */
using UnityEngine;


public class ScaleEffectForMoveRakeBtn : MonoBehaviour {
    public string axis;
    public float scaleVal;
	// Use this for initialization
	void Start ()
    {


            iTween.ScaleTo(this.gameObject, iTween.Hash("x", 75f, "y", 75f, "loopType", iTween.LoopType.pingPong, "time", 1f, "easeType", iTween.EaseType.easeOutElastic));


	}
	
}
