/*
 * Loops the object between two markers. moveForward snaps it to StartFrom and tweens x and y to
 * EndAt over 2.5 s. The oncomplete callback, moveBack, calls moveForward again, so the motion
 * repeats until the tween is stopped.
 */
using UnityEngine;

public class MoveHand : MonoBehaviour {
    public GameObject StartFrom;
    public GameObject EndAt;
	// Use this for initialization
	void Start () {
     
	}
    public void moveForward()
    {
        this.gameObject.transform.position = StartFrom.transform.position;
        startMovement();
    }
    void moveBack()
    {
        moveForward();
    }
    void startMovement()
    {
        iTween.MoveTo(this.gameObject, iTween.Hash("x", EndAt.transform.position.x, "y", EndAt.transform.position.y, "easeType", iTween.EaseType.linear, "time", 2.5f, "oncomplete", "moveBack", "oncompletetarget", this.transform.gameObject));
    }
	// Update is called once per frame
	void Update () {
	
	}
}
