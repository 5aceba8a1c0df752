/*
 * Runs the main menu. Start resets time scale, sets the logo wobbling, counts launches in
 * PlayerPrefs and, unless ads were removed, loads a banner and shows an interstitial. Navigation
 * buttons set comingFromScene and load scenes by build index; others start a purchase, open URLs
 * or slide the rate-us dialog with iTween. Escape or the exit button marks the exit dialog as
 * shown and disables three menu buttons through enableMenu; the yes and no handlers re-enable
 * them, and yes then quits.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MainMenuScript : MonoBehaviour {

	GameObject tray1;
	GameObject tray2;
	GameObject box;
    bool isExitDialogShown;

    public GameObject RateUSDialog;

    SpriteHandler spriteHandler;

    void Start () {
		// iTween tweens advance with scaled time by default, so a time scale of 0 left from an
		// earlier scene would freeze the logo.
		Time.timeScale = 1;
        isExitDialogShown = false;

        iTween.RotateTo(GameObject.Find("Logo"), iTween.Hash("z", 2f, "time", 1f, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
        // An unset count reads as 0, so the first launch stores 1.
        int timesPlayed = PlayerPrefs.GetInt("NO_OF_TIMES_PLAYED", 0);
        timesPlayed = timesPlayed + 1;
        
        PlayerPrefs.SetInt("NO_OF_TIMES_PLAYED", timesPlayed);
        // Ads stay on until the remove-ads product is bought, which sets REMOVEADS_LOCKED to
        // false; while it is true (the default) the banner and an interstitial are requested.
        ConsoliAds.Instance.hideAds = true;
        if (PlayerPrefsX.GetBool("REMOVEADS_LOCKED", true))
        {
            ConsoliAds.Instance.hideAds = false;
            AdsManager.Instance.LoadAdmobBanner();
            ConsoliAds.Instance.ShowInterstitial(0);
        }
        
	}

    public void playBtnPressed()
    {
        GameManager.Instance.comingFromScene = GameManager.SceneName.MainMenu;
        // Both branches load scene 1; the flag only records that play has been pressed once.
        if (!PlayerPrefsX.GetBool("isNotFirstTime", false))
        {
            PlayerPrefsX.SetBool("isNotFirstTime", true);
            Application.LoadLevel(1);
        }
        else
        {
            Application.LoadLevel(1);
        }
    }

    public void restartGameBtnPressed()
    {
        enableMenu(false);
    }

    public void resetAllPreferences()
    {
        GameManager.Instance.selectedLevel = 1;
        Application.LoadLevel(1);
    }

    void Update()
    {
        // The flag stops repeated Escape presses from replaying the sound until a yes or no
        // handler clears it.
        if (Input.GetKeyDown(KeyCode.Escape) && !isExitDialogShown)
        {
            isExitDialogShown = true;
            GameObject.Find("POP UP - 01").GetComponent<AudioSource>().Play();
            enableMenu(false);
        }
    }

    public void exitBtnPressed()
    {
        isExitDialogShown = true;
        enableMenu(false);
    }

    public void continueBtnPressed()
    {
        GameManager.Instance.comingFromScene = GameManager.SceneName.MainMenu;
        Application.LoadLevel(1);
    }

    public void storeButtonPressed()
    {
        GameManager.Instance.comingFromScene = GameManager.SceneName.MainMenu;
        Application.LoadLevel(2);
    }

    public void removeAdsButtonPressed()
    {
        Debug.Log("Remove Ads button pressed");
        PurchaseController.Instance.BuyProduct(0);
    }

    public void moreGamesButtonPressed()
    {
        Application.OpenURL(ConsoliAds.Instance.MoreFunURL());
    }

    public void exitYesButtonPressed()
    {
        Debug.Log("Exit Yes");
        isExitDialogShown = false;
        GameObject.Find("POP UP - 01").GetComponent<AudioSource>().Play();
        // The menu is re-enabled before Quit, which has no effect in the editor, so the menu stays
        // usable there.
        enableMenu(true);
        Application.Quit();
    }

    public void exitNoButtonPressed()
    {
        Debug.Log("Exit No");
        isExitDialogShown = false;
        enableMenu(true);
    }

    /// <summary>
    /// GameObject.Find returns only active objects, so each named button must exist and be active
    /// or this throws a NullReferenceException.
    /// </summary>
    public void enableMenu(bool e)
    {
        GameObject.Find("removeAdsBtn").GetComponent<Button>().interactable = e;
        GameObject.Find("restartGameBtn").GetComponent<Button>().interactable = e;
        GameObject.Find("storeBtn").GetComponent<Button>().interactable = e;
    }
    public IEnumerator ShowRateUsDialog()
    {

        yield return new WaitForSeconds(1.0f);

    }

    public void rateUsBtn()
    {
        
        // Opening slides the dialog to y 1070; the no, yes and later handlers all send it back to
        // y 3318.
        iTween.MoveTo(RateUSDialog, iTween.Hash("x", 419f, "y", 1070f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));

    }

    public void rateUsNoBtn()
    {
        iTween.MoveTo(RateUSDialog, iTween.Hash("x", 419f, "y", 3318f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
        

    }
    public void rateUsYesBtn()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.brain.surgery.simulator.kids.game");
        iTween.MoveTo(RateUSDialog, iTween.Hash("x", 419f, "y", 3318f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));

    }
    public void rateUsLaterBtn()
    {
        iTween.MoveTo(RateUSDialog, iTween.Hash("x", 419f, "y", 3318f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
        
    }
    public void btnOpenURL()
    {
        Application.OpenURL("http://www.examplestudio.example/privacy-policy/");
    }
}
