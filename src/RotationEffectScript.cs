/*
 * Rocks the object around one axis forever. Start calls rotate1, which tweens the iTween key named
 * by rotationAxis to rotationValue over 1 s. Its oncomplete calls rotate2, which heads for
 * -rotationValue and calls rotate1 back.
 */
using UnityEngine;

public class RotationEffectScript : MonoBehaviour
{
    public string rotationAxis;
    public int rotationValue;
	// Use this for initialization
	void Start () {
        rotate1();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void rotate1()
    {
        iTween.RotateTo(this.gameObject, iTween.Hash(rotationAxis,rotationValue, "time", 1.0f,"oncomplete", "rotate2", "oncompletetarget", this.transform.gameObject));
    }
    public void rotate2()
    {
        iTween.RotateTo(this.gameObject, iTween.Hash(rotationAxis, -rotationValue, "time", 1.0f, "oncomplete", "rotate1", "oncompletetarget", this.transform.gameObject));
    }
}
