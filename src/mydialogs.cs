/*
 * Button handlers for the pause dialog and level navigation. Pause and resume slide a panel with
 * an elastic iTween move, and the gameplay variants pick coordinates by the selected character.
 * The navigation buttons call AppConstants.resetAll and load scenes by build index. Interstitial
 * ads show only while the "REMOVEADS_LOCKED" preference is true.
 */
using UnityEngine;

public class mydialogs : MonoBehaviour {

	public GameObject PauseDailoge;
	void Awake(){

	}

	public void btnPause()
	{
		// GetBool defaults to true here, so ads show until the preference has been stored as
		// false.
		if (PlayerPrefsX.GetBool ("REMOVEADS_LOCKED", true)) {
			ShowAds (2);
		}
		iTween.MoveTo (GameObject.Find ("pause"), iTween.Hash ("x", 0f, "y", 0f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
	}

	public void GamePlaybtnPause()
	{
		if (PlayerPrefsX.GetBool ("REMOVEADS_LOCKED", true)) {
			ShowAds (2);
		}
		// Character 3 uses its own coordinates, and GameplaybtnResume mirrors this split.
		if(GameManager.Instance.charectorSeletion==3)
		{
			iTween.MoveTo (PauseDailoge, iTween.Hash ("x", -10f, "y", -16f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
		}
		else
		{
			iTween.MoveTo (PauseDailoge, iTween.Hash ("x", 415f, "y", 1000f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
		}
	}


	public void BtnNextLevel()
	{
		ConsoliAds.Instance.ShowInterstitial(3);
		AppConstants.resetAll ();
		Application.LoadLevel (1);
	}
	/// <summary>
	/// Character 1 or 2 loads scene 3 and character 3 loads scene 5; any other value loads nothing,
	/// though state is still reset.
	/// </summary>
	public void btnNextLevel()
	{
		ConsoliAds.Instance.ShowInterstitial(3);
		if(GameManager.Instance.charectorSeletion==1 || GameManager.Instance.charectorSeletion==2)
		{
			Application.LoadLevel(3);
		}
		else if(GameManager.Instance.charectorSeletion==3)
		{
			Application.LoadLevel(5);
		}
		AppConstants.resetAll ();
	}

	public void btnResume()
	{
		iTween.MoveTo (GameObject.Find ("pause"), iTween.Hash ("x", 0f, "y", 1921f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
	}

	public void GameplaybtnResume()
	{
		if(GameManager.Instance.charectorSeletion==3)
		{
			iTween.MoveTo (PauseDailoge, iTween.Hash ("x", -10f, "y", 477f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
		}
		else
		{
			iTween.MoveTo (PauseDailoge, iTween.Hash ("x", 415f, "y", 3333f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
		}
	}

	public void btnReplay()
	{

		AppConstants.resetAll ();
		// Reloads whichever scene index is currently active.
		Application.LoadLevel (Application.loadedLevel);

	}
	public void btnHome()
	{

		AppConstants.resetAll ();
		Application.LoadLevel (0);
	}


	/// <summary>
	/// Checks the ad preference again itself, so callers may skip their own check.
	/// </summary>
	void ShowAds(int sequence)
	{
		if (PlayerPrefsX.GetBool ("REMOVEADS_LOCKED", true))
			ConsoliAds.Instance.ShowInterstitial(sequence);
	}

}
