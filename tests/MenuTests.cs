/*
 * Drives the main menu and the in-game dialogs. It covers the banner and interstitial on open, the
 * exit prompt that locks the menu buttons, the rate-us dialog sliding in and out, opened links,
 * the remove-ads purchase, scene loads and the pause dialog for each character. Menu builds the
 * named objects, then runs one frame so the menu starts. Interactable checks all three buttons,
 * and Loads presets toolsNum to 4 and checks that a press both loads the given scene and clears
 * it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using VoxelBusters.NativePlugins;
using GoogleMobileAds.Api;
using Xunit;

public class MenuTests : SceneTest
{
	MainMenuScript Menu ()
	{
		Make ("Logo");
		Make ("POP UP - 01", null, typeof(AudioSource));
		// Interactable looks these buttons up by name, so the names must match exactly.
		foreach (var name in new[] { "removeAdsBtn", "restartGameBtn", "storeBtn" })
			Make (name, null, typeof(Button));
		Make ("AdsManager", null, typeof(AdsManager));
		// Two product ids are given, and the purchase test expects the first, remove_ads.
		Make ("PurchaseController", null, typeof(PurchaseController)).GetComponent<PurchaseController> ().PurchaseId = new[] { "remove_ads", "product_remove" };
		var menu = Make ("Menu", null, typeof(MainMenuScript)).GetComponent<MainMenuScript> ();
		menu.RateUSDialog = Make ("RateUs");
		Engine.Frame ();
		return menu;
	}

	static bool Interactable ()
	{
		return GameObject.Find ("storeBtn").GetComponent<Button> ().interactable && GameObject.Find ("removeAdsBtn").GetComponent<Button> ().interactable && GameObject.Find ("restartGameBtn").GetComponent<Button> ().interactable;
	}

	static void Loads (Action press, int level)
	{
		AppConstants.toolsNum = 4;
		press ();
		Assert.Equal (level, Application.loadedLevel);
		Assert.Equal (0, AppConstants.toolsNum);
	}

	[Fact]
	public void FreshMenuShowsAdsAndGoesThroughExitPromptRateUsLinksAndPlay ()
	{
		// Time.timeScale is 0 for the whole test, yet the dialog checks below still expect the
		// dialog to have moved after Engine.Run.
		Time.timeScale = 0;
		// Banners are cleared and the interstitial count taken first, so opening the menu once
		// must give exactly one banner and one interstitial.
		BannerView.Showing.Clear ();
		int interstitials = ConsoliAds.Instance.interstitialsShown;
		var menu = Menu ();
		Assert.Equal (1, PlayerPrefs.GetInt ("NO_OF_TIMES_PLAYED"));
		Assert.False (ConsoliAds.Instance.hideAds);
		Assert.Single (BannerView.Showing);
		Assert.Equal (interstitials + 1, ConsoliAds.Instance.interstitialsShown);
		// Escape opens the exit prompt: its sound plays and the store button locks, and answering
		// no unlocks all three buttons.
		Engine.PressKey (KeyCode.Escape);
		Engine.Frame ();
		Assert.True (GameObject.Find ("POP UP - 01").GetComponent<AudioSource> ().isPlaying);
		Assert.False (GameObject.Find ("storeBtn").GetComponent<Button> ().interactable);
		menu.exitNoButtonPressed ();
		Assert.True (Interactable ());
		menu.rateUsBtn ();
		Engine.Run (1.1f);
		Assert.Equal (new Vector3 (419, 1070), menu.RateUSDialog.transform.position);
		menu.rateUsLaterBtn ();
		Engine.Run (1.1f);
		Assert.Equal (new Vector3 (419, 3318), menu.RateUSDialog.transform.position);
		menu.moreGamesButtonPressed ();
		menu.btnOpenURL ();
		// The first URL is the one the ad instance reports for more games, and the second is the
		// policy address opened by btnOpenURL.
		Assert.Equal (new[] { ConsoliAds.Instance.MoreFunURL (), "http://www.examplestudio.example/privacy-policy/" }, Application.openedURLs);
		string bought = null;
		// The listener records which product a purchase finished for and is removed right after,
		// so it cannot fire in later tests.
		Action<BillingTransaction> buy = t => bought = t.ProductIdentifier;
		Billing.DidFinishProductPurchaseEvent += buy;
		menu.removeAdsButtonPressed ();
		Billing.DidFinishProductPurchaseEvent -= buy;
		Assert.Equal ("remove_ads", bought);
		Engine.PressKey (KeyCode.Escape);
		Engine.Frame ();
		Assert.False (Interactable ());
		// Answering yes requests a quit and also unlocks the buttons.
		menu.exitYesButtonPressed ();
		Assert.True (Application.quitRequested);
		Assert.True (Interactable ());
		menu.playBtnPressed ();
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void RemoveAdsOnlyWhenPaidThenTheMenuStaysFreeOfAdsAndLoadsScenes ()
	{
		BannerView.Showing.Clear ();
		int interstitials = ConsoliAds.Instance.interstitialsShown;
		var menu = Menu ();
		// With nothing bought, neither the press nor a restore hides the ads.
		menu.removeAdsButtonPressed ();
		PurchaseController.Instance.RestoreProduct ();
		Assert.Single (BannerView.Showing);
		Assert.False (ConsoliAds.Instance.hideAds);
		// Once the product is marked bought, the press removes the banner at once; reopening after
		// loading scene 0 counts a second play, hides the ads and shows no new interstitial.
		NPBinding.Billing.SetBoughtForTest ("remove_ads");
		menu.removeAdsButtonPressed ();
		Assert.Empty (BannerView.Showing);
		Application.LoadLevel (0);
		Engine.Frame ();
		menu = Menu ();
		Assert.Equal (2, PlayerPrefs.GetInt ("NO_OF_TIMES_PLAYED"));
		Assert.True (ConsoliAds.Instance.hideAds);
		Assert.Empty (BannerView.Showing);
		Assert.Equal (interstitials + 1, ConsoliAds.Instance.interstitialsShown);
		// After the prefs are wiped, a restore must write REMOVEADS_LOCKED as false; the default
		// of true passed to GetBool shows the value was really written.
		PlayerPrefs.DeleteAll ();
		PurchaseController.Instance.RestoreProduct ();
		Assert.False (PlayerPrefsX.GetBool ("REMOVEADS_LOCKED", true));
		menu.continueBtnPressed ();
		Assert.Equal (1, Application.loadedLevel);
		menu.storeButtonPressed ();
		Assert.Equal (2, Application.loadedLevel);
		// resetAllPreferences loads scene 1 and puts selectedLevel back from 4 to 1.
		GameManager.Instance.selectedLevel = 4;
		menu.resetAllPreferences ();
		Assert.Equal (1, Application.loadedLevel);
		Assert.Equal (1, GameManager.Instance.selectedLevel);
		menu.storeButtonPressed ();
		// With isNotFirstTime set, play goes to scene 1.
		PlayerPrefsX.SetBool ("isNotFirstTime", true);
		menu.playBtnPressed ();
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void PauseResumeAndNextLevelInGame ()
	{
		Application.LoadLevel (3);
		int interstitials = ConsoliAds.Instance.interstitialsShown;
		var dialogs = Make ("dialogs", null, typeof(mydialogs)).GetComponent<mydialogs> ();
		dialogs.PauseDailoge = Make ("PauseDialog");
		dialogs.GamePlaybtnPause ();
		Engine.Run (1.1f);
		// Pausing slides the dialog in and shows one interstitial, and resuming slides it back
		// out.
		Assert.Equal (new Vector3 (415, 1000), dialogs.PauseDailoge.transform.position);
		Assert.Equal (interstitials + 1, ConsoliAds.Instance.interstitialsShown);
		dialogs.GameplaybtnResume ();
		Engine.Run (1.1f);
		Assert.Equal (new Vector3 (415, 3333), dialogs.PauseDailoge.transform.position);
		// level_Complete is set before btnNextLevel so the check after it shows the press cleared
		// the flag; the press also shows one more interstitial.
		AppConstants.level_Complete = true;
		Loads (dialogs.btnNextLevel, 3);
		Assert.False (AppConstants.level_Complete);
		Assert.Equal (interstitials + 2, ConsoliAds.Instance.interstitialsShown);
	}

	[Fact]
	public void DialogsForCharacterThree ()
	{
		// Character 3 uses different dialog positions and also moves the object named pause to
		// zero and back to (0, 1921).
		GameManager.Instance.charectorSeletion = 3;
		int interstitials = ConsoliAds.Instance.interstitialsShown;
		var dialogs = Make ("dialogs", null, typeof(mydialogs)).GetComponent<mydialogs> ();
		dialogs.PauseDailoge = Make ("PauseDialog");
		var pause = Make ("pause");
		pause.transform.position = new Vector3 (0, 1921);
		dialogs.GamePlaybtnPause ();
		Engine.Run (1.1f);
		Assert.Equal (new Vector3 (-10, -16), dialogs.PauseDailoge.transform.position);
		dialogs.GameplaybtnResume ();
		dialogs.btnPause ();
		Engine.Run (1.1f);
		Assert.Equal (new Vector3 (-10, 477), dialogs.PauseDailoge.transform.position);
		Assert.Equal (Vector3.zero, pause.transform.position);
		Assert.Equal (interstitials + 2, ConsoliAds.Instance.interstitialsShown);
		dialogs.btnResume ();
		Engine.Run (1.1f);
		Assert.Equal (new Vector3 (0, 1921), pause.transform.position);
		// For character 3, next level and replay both load scene 5, BtnNextLevel with a capital B
		// loads scene 1 and home loads scene 0, each clearing toolsNum.
		Loads (dialogs.btnNextLevel, 5);
		Loads (dialogs.btnReplay, 5);
		Loads (dialogs.BtnNextLevel, 1);
		Loads (dialogs.btnHome, 0);
	}

	[Fact]
	public void PrivacyLinkFallsBackWhenEmpty ()
	{
		var fallback = Make ("privacy", null, typeof(PrivacyScript)).GetComponent<PrivacyScript> ();
		var own = Make ("privacy2", null, typeof(PrivacyScript)).GetComponent<PrivacyScript> ();
		// fallback keeps an empty PrivacyPolicyLink and must open a default address, while own
		// opens the link it was given.
		own.PrivacyPolicyLink = "https://own.example/privacy";
		Engine.Frame ();
		fallback.PrivacyPolicy ();
		own.PrivacyPolicy ();
		Assert.Equal (new[] { "http://www.studio.example/privacy-policy/", "https://own.example/privacy" }, Application.openedURLs);
	}
}
