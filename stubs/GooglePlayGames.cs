// Stand-in of the Google Play Games plugin (not the plugin itself): no service is reached. The
// local player signs in, and the scores reported while signed in are kept per board.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static bool DebugLogEnabled;
		public readonly Dictionary<string, List<long>> scores = new Dictionary<string, List<long>> ();

		public static PlayGamesPlatform Activate ()
		{
			var platform = Social.Active as PlayGamesPlatform ?? new PlayGamesPlatform ();
			Social.Active = platform;
			return platform;
		}

		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get; private set; }

		public void Authenticate (Action<bool> callback)
		{
			authenticated = true;
			callback (true);
		}

		public void SignOut ()
		{
			authenticated = false;
		}

		public void ReportScore (long score, string board, Action<bool> callback)
		{
			if (authenticated) {
				if (!scores.ContainsKey (board))
					scores [board] = new List<long> ();
				scores [board].Add (score);
			}
			callback (authenticated);
		}

		public void ShowLeaderboardUI (string board)
		{
			Debug.Log ("Leaderboard " + board + ": " + (scores.ContainsKey (board) ? string.Join (", ", scores [board]) : "no scores"));
		}
	}
}
