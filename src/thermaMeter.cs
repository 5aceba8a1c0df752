/*
 * Counts a Text label up from 0 to a random target, one step every 0.1 s. When the count passes
 * the target, it starts the tool-moving step for the current GamePlay scene. GamePlay1 is handled
 * inline and the other scenes delegate to their manager's moveTools.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class thermaMeter : MonoBehaviour {

	public Text txt;
	int counter;
	int target;
	void Start () {

		counter = 0;
		// The integer overload excludes its maximum, so the target is 90 to 99.
		target = Random.Range (90,100);
		StartCoroutine (itrations ());
	}

	IEnumerator itrations()
	{
		// Each tick starts a fresh coroutine instead of looping. With target 95, the label reaches
		// 95 and the 96th tick, about 9.6 s in, runs the else branch.
		yield return new WaitForSeconds(0.1f);
		counter++;
		if(counter<=target)
		{
			txt.text=counter+string.Empty;
			StartCoroutine(itrations());
		}
		else
		{
			// In GamePlay1 this runs only when toolsNum is 3. It moves Tools[2] and DummyTools[2]
			// to the same point, hides the real tool, shows the dummy and enables dragging and
			// scaling on Tools[3].
			if(Application.loadedLevelName=="GamePlay1" && AppConstants.toolsNum==3)
			{
				Debug.Log("tools value : "+ AppConstants.toolsNum);
				iTween.MoveTo(GameObject.Find("levelManager1").GetComponent<levelManager1>().Tools[2],iTween.Hash("x",-25.46,"y",-975,"delay",0f,"time",1f,"easetype",iTween.EaseType.easeOutElastic));
				GameObject.Find("levelManager1").GetComponent<levelManager1>().Tools[3].GetComponent<Z.DragableItem>().enabled=true;
				GameObject.Find("levelManager1").GetComponent<levelManager1>().Tools[3].GetComponent<ScaleEffectScript>().enabled=true;
				GameObject.Find("levelManager1").GetComponent<levelManager1>().Tools[2].SetActive(false);
				GameObject.Find("levelManager1").GetComponent<levelManager1>().DummyTools[2].SetActive(true);
				iTween.MoveTo(GameObject.Find("levelManager1").GetComponent<levelManager1>().DummyTools[2],iTween.Hash("x",-25.46,"y",-975,"delay",0f,"time",1f,"easetype",iTween.EaseType.easeOutElastic));
			}
			if(Application.loadedLevelName=="GamePlay2")
			{
				GameObject.Find("levelManager2").GetComponent<levelManager2>().moveTools();
			}
			if(Application.loadedLevelName=="GamePlay3")
			{
				GameObject.Find("levelManager3").GetComponent<levelManager3>().moveTools();
			}
			if(Application.loadedLevelName=="GamePlay4")
			{
				GameObject.Find("levelManager4").GetComponent<levelManager4>().moveTools();
			}
			if(Application.loadedLevelName=="GamePlay5")
			{
				GameObject.Find("levelManager5").GetComponent<levelManager5>().moveTools();
			}

		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
