/*
 * Connects to Google Play Games leaderboards. Awake activates the Play Games platform as
 * Social.Active, and Start waits two seconds, then signs in if the network is reachable. UI
 * handlers show the leaderboard, report a fixed score, sign out, or load scenes by build index.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
using System.Collections;

public class LeaderBoardScript : MonoBehaviour
{
    public string leaderboard;

    /// <summary>
    /// Declared as IEnumerator, so Unity runs Start as a coroutine; Awake has already run, so the
    /// platform is active before Authenticate is called.
    /// </summary>
    IEnumerator Start()
    {
        yield return new WaitForSeconds(2.0f);
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            LogIn();
        }
    }
    void Awake()
    {
        PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.Activate();
    }
    public void LogIn()
    {
        Social.localUser.Authenticate((bool success) =>
        { if (success) Debug.Log("Login Sucess"); else Debug.Log("Login failed"); });
    }
    public void OnShowLeaderBoard()
    {
        // The cast only holds because Awake made PlayGamesPlatform the active social platform.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboard);
        }
    }
    public void OnAddScoreToLeaderBorad()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            // The score sent is always 100 whatever happened in play; when offline or not signed
            // in, the report is skipped with no message.
            if (Social.localUser.authenticated)
            {
                Social.ReportScore(100, leaderboard, (bool success) =>
                { if (success) Debug.Log("Update Score Success"); else Debug.Log("Update Score Fail"); });
            }
        }
    }
    public void OnLogOut()
    {
        ((PlayGamesPlatform)Social.Active).SignOut();
    }
    public void OnNextScene()
    {
        Application.LoadLevel(1);
    }
    public void OnNotificationScene()
    {
        Application.LoadLevel(3);
    }
}
