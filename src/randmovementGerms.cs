using UnityEngine;

public class randmovementGerms : MonoBehaviour {

	// Use this for initialization
	void Start () {
		move ();
	}
	
	/// <summary>
	/// Same endless wander as randmovement over a wider area; x runs from -220 to 226.
	/// </summary>
	void move()
	{
		iTween.MoveTo(gameObject,iTween.Hash("x",Random.Range(-220f,226f),"y",Random.Range(-220f,220f),"speed",150f,"easetype",iTween.EaseType.linear,"oncomplete","move","oncompletetarget",gameObject));
	}

	// Update is called once per frame
	void Update () {
	
	}
}
