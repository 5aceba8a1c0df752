/*
 * Pulses the object's scale. Start picks target x and y scales from the object's name and runs an
 * endless 1 s elastic ping-pong tween toward them. Unity calls Start only the first time the
 * component is enabled, so enabling it later, as LevelMangerScript does for the next tool, begins
 * the pulse at that moment.
 */
using UnityEngine;

public class ScaleEffectScript : MonoBehaviour {
    public string axis;
    public float scaleVal;
	// Use this for initialization
	void Start ()
    {
        // tool1 and any unlisted name share the same 1.1 by 1.05 target.
        if (this.gameObject.name == "tool1")
        {
            iTween.ScaleTo(this.gameObject, iTween.Hash("x", 1.1f, "y", 1.05f, "loopType", iTween.LoopType.pingPong, "time", 1f, "easeType", iTween.EaseType.easeOutElastic));
        }
        else if (this.gameObject.name == "tool2")
        {
            iTween.ScaleTo(this.gameObject, iTween.Hash("x", 0.8f, "y", 0.75f, "loopType", iTween.LoopType.pingPong, "time", 1f, "easeType", iTween.EaseType.easeOutElastic));
        }
        else if (this.gameObject.name == "tool6")
        {
            iTween.ScaleTo(this.gameObject, iTween.Hash("x", 0.9f, "y", 0.9f, "loopType", iTween.LoopType.pingPong, "time", 1f, "easeType", iTween.EaseType.easeOutElastic));
        }
        else
        {
            iTween.ScaleTo(this.gameObject, iTween.Hash("x", 1.1f, "y", 1.05f, "loopType", iTween.LoopType.pingPong, "time", 1f, "easeType", iTween.EaseType.easeOutElastic));
        }

    }
	
}
