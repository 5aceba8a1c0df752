/*
 * On start, shows the boy or girl hair object for the character chosen in GameManager; any other
 * value shows neither.
 */
using UnityEngine;

public class HairManagerScript : MonoBehaviour {

	public GameObject BoyHair,GirlHair;

	// Use this for initialization
	void Start () {
	
		if (GameManager.Instance.charectorSeletion == 1 || GameManager.Instance.charectorSeletion == 3) {
			BoyHair.SetActive (true);
		} 
		if (GameManager.Instance.charectorSeletion == 2) {
			GirlHair.SetActive (true);
		} 

	}
}
