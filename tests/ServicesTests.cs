/*
 * Checks the leaderboard, daily reminder and banner ad components through the state the tests read
 * back: the Play Games platform's recorded scores, the LocalNotification schedule and the
 * BannerView list. Board sets network reachability before creating the component, since sign-in is
 * expected to depend on it.
 */
using UnityEngine;
using GooglePlayGames;
using GoogleMobileAds.Api;
using Xunit;

public class ServicesTests : SceneTest
{
	LeaderBoardScript Board (NetworkReachability reach)
	{
		Application.internetReachability = reach;
		var board = Make ("LeaderBoard", null, typeof(LeaderBoardScript)).GetComponent<LeaderBoardScript> ();
		board.leaderboard = "board";
		return board;
	}

	[Fact]
	public void LeaderboardSignsInAfterTwoSecondsOnlineAndKeepsScores ()
	{
		var board = Board (NetworkReachability.ReachableViaLocalAreaNetwork);
		var games = (PlayGamesPlatform)Social.Active;
		// Sign-in is expected between 1.9 and 2.1 seconds after start, not at once.
		Engine.Run (1.9f);
		Assert.False (Social.localUser.authenticated);
		Engine.Run (0.2f);
		Assert.True (Social.localUser.authenticated);
		board.OnAddScoreToLeaderBorad ();
		board.OnShowLeaderBoard ();
		// One score of 100 is recorded even though the board was also shown.
		Assert.Equal (new long[] { 100 }, games.scores ["board"]);
		board.OnLogOut ();
		Assert.False (Social.localUser.authenticated);
		board.OnAddScoreToLeaderBorad ();
		// After logging out, a further report adds nothing, so the list keeps its single entry.
		Assert.Single (games.scores ["board"]);
	}

	[Fact]
	public void LeaderboardOfflineNeitherSignsInNorReports ()
	{
		var board = Board (NetworkReachability.NotReachable);
		Engine.Run (3);
		Assert.False (Social.localUser.authenticated);
		// Offline, even an explicit LogIn leaves the scores empty.
		board.LogIn ();
		board.OnAddScoreToLeaderBorad ();
		Assert.Empty (((PlayGamesPlatform)Social.Active).scores);
	}

	[Fact]
	public void ReminderIsRescheduledDaily ()
	{
		LocalNotification.scheduled.Clear ();
		var notification = Make ("Notification", null, typeof(NotificationScript)).GetComponent<NotificationScript> ();
		notification.Notifications = new[] { "Doctor is waiting!", "Come back and play" };
		Engine.Frame ();
		// The schedule is read with key 1 while holding a single entry, so it is looked up by key
		// rather than by position.
		var reminder = LocalNotification.scheduled [1];
		Assert.Single (LocalNotification.scheduled);
		// The reminder fires after 3600 s and carries 24*3600 s as its timeout, with a message
		// taken from Notifications.
		Assert.Equal (3600, reminder.delay);
		Assert.Equal (24 * 3600, reminder.timeout);
		Assert.Equal (Application.productName, reminder.title);
		Assert.Contains (reminder.message, notification.Notifications);
	}

	[Fact]
	public void BannerManagerIsKeptAcrossScenesAndShowsOneBanner ()
	{
		BannerView.Showing.Clear ();
		// Clearing appId first makes the next assertion prove that AdsManager sets it.
		MobileAds.appId = null;
		var ads = Make ("AdsManager", null, typeof(AdsManager)).GetComponent<AdsManager> ();
		Assert.Equal (ConsoliAds.Instance.adIDList.gpAdmobAppID, MobileAds.appId);
		Application.LoadLevel (3);
		Engine.Frame ();
		Application.LoadLevel (0);
		var copy = Make ("AdsManager", null, typeof(AdsManager));
		Engine.Frame ();
		Assert.True (ads);
		// The copy made after the scene changes is destroyed, which Unity's overloaded == reports
		// as null, while the first manager survives both loads and stays Instance.
		Assert.True (copy == null);
		Assert.Same (ads, AdsManager.Instance);
		ads.LoadAdmobBanner ();
		// Loading twice must still show a single banner.
		ads.LoadAdmobBanner ();
		Assert.Equal (ConsoliAds.Instance.adIDList.gpAdmobBannerAdUnitID, Assert.Single (BannerView.Showing).adUnitId);
		ads.HideAdmobBanner ();
		Assert.Empty (BannerView.Showing);
	}
}
