/*
 * Starts a looping ping-pong punch-scale on x, y or both, depending on which of scaleX and scaleY
 * is positive. If neither is positive, no tween starts. When isSpecial is set, a coroutine later
 * stops the effect and marks the object as failed.
 */
using UnityEngine;
using System.Collections;

public class punchScaleEffect : MonoBehaviour {

	public float scaleX=0.3f;
	public float scaleY=0.3f;
	public float time=1.5f;
	public bool isSpecial=false;

	void Start () {


		if(scaleX>0f && scaleY<=0f)
		{
			iTween.PunchScale(gameObject, iTween.Hash("x", scaleX,"easeType", iTween.EaseType.linear,"loopType", iTween.LoopType.pingPong,"time", time));
		}
		else if(scaleY>0f && scaleX<=0f )
		{
			iTween.PunchScale(gameObject, iTween.Hash("y", scaleY,"easeType", iTween.EaseType.linear,"loopType", iTween.LoopType.pingPong,"time",time));
		}
		else if(scaleY>0f && scaleX>0f )
		{
			iTween.PunchScale(gameObject, iTween.Hash("x", scaleX,"y", scaleY,"easeType", iTween.EaseType.linear,"loopType", iTween.LoopType.pingPong,"time", time));
		}

		if (isSpecial) {
			StartCoroutine (stopEffect());		
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Waits a fixed 1.5 s, not the time field. It then stops every iTween on the object, shrinks
	/// it, turns its Image grey and plays the audio on "gameplay_level_fail".
	/// </summary>
	IEnumerator stopEffect()
	{
		yield return new WaitForSeconds (1.5F);
		iTween.Stop (gameObject);
		gameObject.transform.localScale=new Vector2(0.2f,0.2f);
	
		gameObject.GetComponent<UnityEngine.UI.Image>().color=new Color(0.3019608f,0.3019608f,0.3019608f,1f);
		GameObject.Find ("gameplay_level_fail").GetComponent<AudioSource> ().Play ();

	}
}
