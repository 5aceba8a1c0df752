using UnityEngine;

public class randmovement : MonoBehaviour {

	// Use this for initialization
	void Start () {
		move ();
	}
	/// <summary>
	/// Each arrival calls move again via oncomplete, so it wanders forever at 150 units per second.
	/// </summary>
	void move()
	{
		iTween.MoveTo(gameObject,iTween.Hash("x",Random.Range(-156f,156f),"y",Random.Range(-100f,100f),"speed",150f,"easetype",iTween.EaseType.linear,"oncomplete","move","oncompletetarget",gameObject));
	}
	// Update is called once per frame
	void Update () {
	
	}
}
